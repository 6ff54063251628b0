-- Stock valuation method (FIFO, LIFO, LOCPRIO or EXPIRE); FIFO until one is saved.
SELECT ISNULL((SELECT TOP 1 [Wartosc] FROM [dbo].[Ustawienia] WHERE [Nazwa] = N'MetodaLiczeniaWartosci' ORDER BY [IDUstawienia]), N'FIFO')

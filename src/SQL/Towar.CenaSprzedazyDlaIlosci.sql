SELECT ISNULL((SELECT [CenaSprzedazy] FROM [dbo].[Towar] WHERE [IDTowaru] = @IDTowaru), 0)

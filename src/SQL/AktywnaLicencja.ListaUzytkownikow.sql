SELECT [IDAktywnejLicencji], [NazwaUzytkownika] AS [Użytkownik], [NazwaKomputera] AS [Komputer],
       [IPKomputera] AS [Adres IP], [Data] AS [Ostatnie potwierdzenie]
FROM [dbo].[AktywnaLicencja]
WHERE [Data] >= DATEADD(minute, -15, GETDATE())

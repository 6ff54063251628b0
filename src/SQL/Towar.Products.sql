SELECT t.[IDTowaru], t.[Nazwa], t.[KodKreskowy] AS [Kod kreskowy], j.[Nazwa] AS [Jednostka]
FROM [dbo].[Towar] t LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
WHERE t.[IDMagazynu] = @IDMagazynu AND ISNULL(t.[Archiwalny], 0) = 0 AND t.[Produkt] = 1
UNION ALL
SELECT -b.[IDBiblioteki], b.[NazwaBiblioteki], b.[KodBiblioteki], N'kpl.'
FROM [dbo].[Biblioteka] b
WHERE @IncludeLibs = 1 AND b.[IDMagazynu] = @IDMagazynu AND ISNULL(b.[Archiwum], 0) = 0

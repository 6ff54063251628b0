SELECT t.[IDTowaru], t.[Nazwa], t.[KodKreskowy] AS [Kod kreskowy], j.[Nazwa] AS [Jednostka], [dbo].[IloscTowaru](t.[IDTowaru], NULL, NULL, NULL) AS [Stan], t.[CenaSprzedazy] AS [Cena sprzedaży]
FROM [dbo].[Towar] t
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
WHERE t.[IDMagazynu] = @IDMagazynu AND ISNULL(t.[Archiwalny], 0) = 0

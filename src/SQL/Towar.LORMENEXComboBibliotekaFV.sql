SELECT t.[IDTowaru], t.[Nazwa], t.[KodKreskowy] AS [Kod kreskowy], j.[Nazwa] AS [Jednostka], [dbo].[IloscTowaru](t.[IDTowaru], NULL, @Date, NULL) AS [Stan], t.[CenaSprzedazy] AS [Cena sprzedaży]
FROM [dbo].[Towar] t
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
WHERE t.[IDMagazynu] = @IDMagazynu AND ISNULL(t.[Archiwalny], 0) = 0
UNION ALL
SELECT -b.[IDBiblioteki], b.[NazwaBiblioteki], b.[KodBiblioteki], N'kpl.', [dbo].[LibAmountOnStock](b.[IDBiblioteki]), [dbo].[LibSellPrice](b.[IDBiblioteki])
FROM [dbo].[Biblioteka] b
WHERE b.[IDMagazynu] = @IDMagazynu AND ISNULL(b.[Archiwum], 0) = 0

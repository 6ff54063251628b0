SELECT t.[IDTowaru], t.[Nazwa], t.[KodKreskowy] AS [Kod kreskowy], j.[Nazwa] AS [Jednostka], [dbo].[IloscTowaru](t.[IDTowaru], NULL, @Date, NULL) AS [Stan], ISNULL(p.[PriceNet], t.[CenaZakupu]) AS [Cena z cennika]
FROM [dbo].[Towar] t
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
LEFT JOIN [dbo].[PriceListItems] p ON p.[IDItem] = t.[IDTowaru] AND p.[IDPriceList] = @PriceListID
WHERE t.[IDMagazynu] = @IDMagazynu AND ISNULL(t.[Archiwalny], 0) = 0

-- Base query of dedicated reports: items on stock, with their stock and value.
SELECT t.[IDTowaru], t.[IDMagazynu], mg.[Nazwa] AS [Magazyn], t.[Nazwa] AS [Towar], t.[KodKreskowy] AS [Kod kreskowy], g.[Nazwa] AS [Grupa],
    j.[Nazwa] AS [Jednostka], CAST([dbo].[ItemOnStock](t.[IDTowaru]) AS decimal(18,4)) AS [Stan],
    CAST([dbo].[ItemOnStockValue](t.[IDTowaru]) AS decimal(18,2)) AS [Wartość], t.[CenaZakupu] AS [Cena zakupu], t.[CenaSprzedazy] AS [Cena sprzedaży],
    t.[StanMinimalny] AS [Stan minimalny], t.[Uwagi] @DEDICATED_Towar_ALL_t 
FROM [dbo].[Towar] t
LEFT JOIN [dbo].[Magazyn] mg ON mg.[IDMagazynu] = t.[IDMagazynu]
LEFT JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = t.[IDGrupyTowarow]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
WHERE ISNULL(t.[Usluga], 0) = 0 AND [dbo].[ItemOnStock](t.[IDTowaru]) > 0

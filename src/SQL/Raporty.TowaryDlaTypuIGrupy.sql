-- Items of a group on the warehouse documents of one type in the period (warehouse 0: all warehouses).
SELECT t.[IDTowaru], t.[Nazwa] AS [Towar], t.[KodKreskowy] AS [Kod kreskowy], g.[Nazwa] AS [Grupa], j.[Nazwa] AS [Jednostka], mg.[Nazwa] AS [Magazyn],
    CAST(SUM(e.[Ilosc]) AS decimal(18,4)) AS [Ilość],
    CAST(SUM(e.[Ilosc] * ISNULL(e.[CenaJednostkowa], 0)) AS decimal(18,2)) AS [Wartość],
    c.[ShortName] AS [Waluta],
    CAST(SUM(e.[Ilosc] * ISNULL(e.[CurrencyPrice], 0)) AS decimal(18,2)) AS [Wartość w walucie]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = m.[IDRodzajuRuchuMagazynowego]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
JOIN [dbo].[Magazyn] mg ON mg.[IDMagazynu] = m.[IDMagazynu]
LEFT JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = t.[IDGrupyTowarow]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
LEFT JOIN [dbo].[Currencies] c ON c.[IDCurrency] = m.[IDCurrency]
WHERE (ISNULL(@IDMagazynu, 0) = 0 OR m.[IDMagazynu] = @IDMagazynu) AND m.[Data] >= @dataMin AND m.[Data] <= @dataMax
  AND (ISNULL(@IDRodzajuRuchuMagazynowego, 0) = 0 OR m.[IDRodzajuRuchuMagazynowego] = @IDRodzajuRuchuMagazynowego OR r.[IDParent] = @IDRodzajuRuchuMagazynowego)
  AND (ISNULL(@IDGrupyTowarow, 0) = 0 OR t.[IDGrupyTowarow] = @IDGrupyTowarow)
GROUP BY t.[IDTowaru], t.[Nazwa], t.[KodKreskowy], g.[Nazwa], j.[Nazwa], mg.[Nazwa], c.[ShortName]

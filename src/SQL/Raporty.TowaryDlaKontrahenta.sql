-- Items on the warehouse documents of one type (of the contractor, when chosen) in the period.
SELECT t.[IDTowaru], t.[Nazwa] AS [Towar], t.[KodKreskowy] AS [Kod kreskowy], g.[Nazwa] AS [Grupa], j.[Nazwa] AS [Jednostka],
    k.[Nazwa] AS [Kontrahent], gk.[Nazwa] AS [Grupa kosztów],
    CAST(SUM(e.[Ilosc]) AS decimal(18,4)) AS [Ilość],
    CAST(SUM(e.[Ilosc] * ISNULL(e.[CenaJednostkowa], 0)) AS decimal(18,2)) AS [Wartość]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = m.[IDRodzajuRuchuMagazynowego]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
LEFT JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = t.[IDGrupyTowarow]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = m.[IDKontrahenta]
LEFT JOIN [dbo].[GrupyKosztow] gk ON gk.[IDGrupyKosztow] = m.[IDGrupyKosztow]
WHERE m.[IDMagazynu] = @IDMagazynu AND m.[Data] >= @dataMin AND m.[Data] <= @dataMax
  AND (m.[IDRodzajuRuchuMagazynowego] = @IDRodzajuRuchuMagazynowego OR r.[IDParent] = @IDRodzajuRuchuMagazynowego)
  AND (@IDKontrahenta IS NULL OR m.[IDKontrahenta] = @IDKontrahenta)
GROUP BY t.[IDTowaru], t.[Nazwa], t.[KodKreskowy], g.[Nazwa], j.[Nazwa], k.[Nazwa], gk.[Nazwa]

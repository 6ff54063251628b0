-- Documents of the warehouse in the period that change its value, with the change each makes (issues at the
-- purchase price of the deliveries they take; an approved opening balance, which sets the stock anew, its value less the
-- warehouse's value just before it). Services have no stock and no value in the warehouse (Magazyn.Value.sql).
SELECT m.[IDRuchuMagazynowego], m.[NrDokumentu] AS [Numer dokumentu], m.[Data], r.[Nazwa] AS [Rodzaj dokumentu], k.[Nazwa] AS [Kontrahent],
    CAST(ROUND(ISNULL((SELECT SUM(CASE WHEN m.[Operator] = -1 THEN -ISNULL((SELECT SUM(z.[Ilosc] * ISNULL(p.[CenaJednostkowa], 0)) FROM [dbo].[ZaleznosciPZWZ] z
                       JOIN [dbo].[ElementRuchuMagazynowego] p ON p.[IDElementuRuchuMagazynowego] = z.[IDElementuPZ] WHERE z.[IDElementuWZ] = e.[IDElementuRuchuMagazynowego]), 0)
                       ELSE e.[Ilosc] * m.[Operator] * ISNULL(e.[CenaJednostkowa], 0) END) FROM [dbo].[ElementRuchuMagazynowego] e
                       JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru] AND ISNULL(t.[Usluga], 0) = 0
                       WHERE e.[IDRuchuMagazynowego] = m.[IDRuchuMagazynowego]), 0)
                 - CASE WHEN m.[IDRodzajuRuchuMagazynowego] = 12 THEN ISNULL((SELECT SUM([dbo].[ElementStockValue](e.[IDElementuRuchuMagazynowego], o.[Operator]))
                       FROM [dbo].[ElementRuchuMagazynowego] e JOIN [dbo].[RuchMagazynowy] o ON o.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
                       JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru] AND ISNULL(t.[Usluga], 0) = 0
                       WHERE o.[IDMagazynu] = m.[IDMagazynu] AND o.[Data] <= m.[Data] AND o.[IDRuchuMagazynowego] <> m.[IDRuchuMagazynowego]
                         AND [dbo].[OBCutOff](o.[IDRuchuMagazynowego], o.[IDMagazynu], o.[Data], DATEADD(ms, -3, m.[Data])) = 0), 0) ELSE 0 END, @precyzja) AS decimal(18,4)) AS [Wartość magazynu +/-],
    rt.[Nazwa] AS [Rodzaj transportu], m.[TransportNumber] AS [Numer transportu], gk.[Nazwa] AS [Grupa kosztów], m.[Uwagi]
FROM [dbo].[RuchMagazynowy] m
JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = m.[IDRodzajuRuchuMagazynowego]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = m.[IDKontrahenta]
LEFT JOIN [dbo].[RodzajTransportu] rt ON rt.[IDRodzajuTransportu] = m.[IDRodzajuTransportu]
LEFT JOIN [dbo].[GrupyKosztow] gk ON gk.[IDGrupyKosztow] = m.[IDGrupyKosztow]
WHERE m.[IDMagazynu] = @WarehouseID AND m.[Operator] <> 0 AND m.[Data] >= @StartDate AND m.[Data] <= @EndDate

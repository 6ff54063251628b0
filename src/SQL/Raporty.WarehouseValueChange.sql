-- Documents of the warehouse in the period that change its value, with the change each makes (issues at the
-- purchase price of the deliveries they take).
SELECT m.[IDRuchuMagazynowego], m.[NrDokumentu] AS [Numer dokumentu], m.[Data], r.[Nazwa] AS [Rodzaj dokumentu], k.[Nazwa] AS [Kontrahent],
    CAST(ROUND(ISNULL((SELECT SUM(CASE WHEN m.[Operator] = -1 THEN -ISNULL((SELECT SUM(z.[Ilosc] * ISNULL(p.[CenaJednostkowa], 0)) FROM [dbo].[ZaleznosciPZWZ] z
                       JOIN [dbo].[ElementRuchuMagazynowego] p ON p.[IDElementuRuchuMagazynowego] = z.[IDElementuPZ] WHERE z.[IDElementuWZ] = e.[IDElementuRuchuMagazynowego]), 0)
                       ELSE e.[Ilosc] * m.[Operator] * ISNULL(e.[CenaJednostkowa], 0) END) FROM [dbo].[ElementRuchuMagazynowego] e
                       WHERE e.[IDRuchuMagazynowego] = m.[IDRuchuMagazynowego]), 0), @precyzja) AS decimal(18,4)) AS [Wartość magazynu +/-],
    rt.[Nazwa] AS [Rodzaj transportu], m.[TransportNumber] AS [Numer transportu], gk.[Nazwa] AS [Grupa kosztów], m.[Uwagi]
FROM [dbo].[RuchMagazynowy] m
JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = m.[IDRodzajuRuchuMagazynowego]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = m.[IDKontrahenta]
LEFT JOIN [dbo].[RodzajTransportu] rt ON rt.[IDRodzajuTransportu] = m.[IDRodzajuTransportu]
LEFT JOIN [dbo].[GrupyKosztow] gk ON gk.[IDGrupyKosztow] = m.[IDGrupyKosztow]
WHERE m.[IDMagazynu] = @WarehouseID AND m.[Operator] <> 0 AND m.[Data] >= @StartDate AND m.[Data] <= @EndDate

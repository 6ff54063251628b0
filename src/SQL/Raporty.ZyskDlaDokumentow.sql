-- Profit per sales document (WZ) of the warehouse: its value less the purchase value of the deliveries
-- its goods were taken from.
SELECT d.[IDRuchuMagazynowego], d.[NrDokumentu] AS [Nr Dokumentu], d.[Data], k.[Nazwa] AS [Kontrahent],
    CAST(SUM(s.[Zakup]) AS decimal(18,2)) AS [Cena Zakupu],
    CAST(SUM(s.[Sprzedaz]) AS decimal(18,2)) AS [Cena Sprzedaży],
    CAST(SUM(s.[Sprzedaz]) - SUM(s.[Zakup]) AS decimal(18,2)) AS [Zysk],
    CAST(CASE WHEN SUM(s.[Sprzedaz]) <> 0 THEN (SUM(s.[Sprzedaz]) - SUM(s.[Zakup])) * 100 / SUM(s.[Sprzedaz]) ELSE 0 END AS decimal(18,2)) AS [Marża %],
    gk.[Nazwa] AS [Grupa kosztów], d.[Uwagi]
FROM [dbo].[RuchMagazynowy] d
JOIN (
    SELECT e.[IDRuchuMagazynowego],
        e.[Ilosc] * ISNULL(e.[CenaJednostkowa], 0) AS [Sprzedaz],
        COALESCE((SELECT SUM(z.[Ilosc] * ISNULL(p.[CenaJednostkowa], 0)) FROM [dbo].[ZaleznosciPZWZ] z
                  JOIN [dbo].[ElementRuchuMagazynowego] p ON p.[IDElementuRuchuMagazynowego] = z.[IDElementuPZ]
                  WHERE z.[IDElementuWZ] = e.[IDElementuRuchuMagazynowego]),
                 CASE WHEN ISNULL(t.[Usluga], 0) <> 0 THEN 0 ELSE e.[Ilosc] * [dbo].[ItemAvgPurchasePrice](e.[IDTowaru], NULL) END) AS [Zakup]
    FROM [dbo].[ElementRuchuMagazynowego] e
    JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
    WHERE @IncludeServices = 1 OR ISNULL(t.[Usluga], 0) = 0
) s ON s.[IDRuchuMagazynowego] = d.[IDRuchuMagazynowego]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = d.[IDKontrahenta]
LEFT JOIN [dbo].[GrupyKosztow] gk ON gk.[IDGrupyKosztow] = d.[IDGrupyKosztow]
WHERE d.[IDMagazynu] = @IDMagazynu AND d.[IDRodzajuRuchuMagazynowego] = 2 AND d.[Data] >= @dataMin AND d.[Data] <= @dataMax
GROUP BY d.[IDRuchuMagazynowego], d.[NrDokumentu], d.[Data], k.[Nazwa], gk.[Nazwa], d.[Uwagi]

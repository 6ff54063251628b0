-- Deliveries of the item a stock-taking (remanent) line can change, as for a correction; the remanent's
-- own receipt lines are no deliveries for it. The line takes nothing until the remanent is approved, so before
-- that [Nowa ilość] is what dbo.ApproveInventory will take for a count below the stock: the serial numbers on
-- stock the line does not count, else the oldest deliveries first.
SELECT d.[IDElementuRuchuMagazynowego] AS [ID],
    CAST(ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] = d.[IDElementuRuchuMagazynowego] AND z.[IDElementuWZ] = @IDElementuRuchuMagazynowego), 0)
        + CASE WHEN ISNULL(r.[Brak], 0) <= 0 THEN 0
            WHEN EXISTS (SELECT 1 FROM [dbo].[SerialNumbers] s WHERE s.[IDElementuRuchuMagazynowego] = @IDElementuRuchuMagazynowego)
            THEN (SELECT COUNT(*) FROM [dbo].[SNStock](@DataMax) st WHERE st.[IDTowaru] = @IDTowaru AND st.[Cnt] > 0 AND st.[IDElementuPZ] = d.[IDElementuRuchuMagazynowego]
                AND st.[Number] NOT IN (SELECT s.[Number] FROM [dbo].[SerialNumbers] s WHERE s.[IDElementuRuchuMagazynowego] = @IDElementuRuchuMagazynowego))
            WHEN r.[Brak] >= a.[Do] THEN a.[Do] - a.[Przed] WHEN r.[Brak] > a.[Przed] THEN r.[Brak] - a.[Przed] ELSE 0 END AS decimal(18,4)) AS [Nowa ilość],
    CAST(d.[Ilosc] - ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] = d.[IDElementuRuchuMagazynowego] AND z.[IDElementuWZ] <> @IDElementuRuchuMagazynowego), 0) AS decimal(18,4)) AS [Ilość],
    CAST(ISNULL(d.[CenaJednostkowa], 0) AS decimal(18,4)) AS [Cena],
    d.[NumerSerii] AS [Numer serii], d.[DataWaznosci] AS [Data ważności],
    l.[LocationCode] AS [Kod lokalizacji], l.[LocationName] AS [Nazwa lokalizacji],
    m.[NrDokumentu] AS [Nr Dokumentu], m.[Data] AS [Data Dokumentu]
FROM [dbo].[ElementRuchuMagazynowego] d
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = d.[IDRuchuMagazynowego]
LEFT JOIN [dbo].[WarehouseLocations] l ON l.[IDWarehouseLocation] = d.[IDWarehouseLocation]
LEFT JOIN (SELECT [dbo].[IloscTowaru](@IDTowaru, NULL, @DataMax, NULL) - e.[Ilosc] AS [Brak] FROM [dbo].[ElementRuchuMagazynowego] e
    JOIN [dbo].[RuchMagazynowy] em ON em.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego] AND em.[AcceptedDate] IS NULL
    WHERE e.[IDElementuRuchuMagazynowego] = @IDElementuRuchuMagazynowego) r ON 1 = 1
OUTER APPLY (SELECT SUM(x.[Ilosc] - ISNULL(xz.[Ilosc], 0)) AS [Do],
    SUM(CASE WHEN x.[IDElementuRuchuMagazynowego] = d.[IDElementuRuchuMagazynowego] THEN 0 ELSE x.[Ilosc] - ISNULL(xz.[Ilosc], 0) END) AS [Przed]
    FROM [dbo].[ElementRuchuMagazynowego] x JOIN [dbo].[RuchMagazynowy] xm ON xm.[IDRuchuMagazynowego] = x.[IDRuchuMagazynowego]
    LEFT JOIN (SELECT [IDElementuPZ], SUM([Ilosc]) AS [Ilosc] FROM [dbo].[ZaleznosciPZWZ] GROUP BY [IDElementuPZ]) xz ON xz.[IDElementuPZ] = x.[IDElementuRuchuMagazynowego]
    WHERE x.[IDTowaru] = @IDTowaru AND xm.[Operator] = 1 AND x.[Ilosc] > 0 AND [dbo].[OBCutOff](xm.[IDRuchuMagazynowego], xm.[IDMagazynu], xm.[Data], @DataMax) = 0
      AND x.[IDRuchuMagazynowego] <> @IDRuchuMagazynowego AND (xm.[Data] < m.[Data] OR xm.[Data] = m.[Data] AND x.[IDElementuRuchuMagazynowego] <= d.[IDElementuRuchuMagazynowego])) a
WHERE d.[IDTowaru] = @IDTowaru AND m.[Operator] = 1 AND d.[Ilosc] > 0 AND m.[Data] <= @DataMax AND [dbo].[OBCutOff](m.[IDRuchuMagazynowego], m.[IDMagazynu], m.[Data], @DataMax) = 0
  AND d.[IDRuchuMagazynowego] <> @IDRuchuMagazynowego
  AND (d.[Ilosc] - ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] = d.[IDElementuRuchuMagazynowego] AND z.[IDElementuWZ] <> @IDElementuRuchuMagazynowego), 0) > 0 OR ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] = d.[IDElementuRuchuMagazynowego] AND z.[IDElementuWZ] = @IDElementuRuchuMagazynowego), 0) > 0)
ORDER BY m.[Data], d.[IDElementuRuchuMagazynowego]

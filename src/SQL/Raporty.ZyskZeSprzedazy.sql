-- Profit per item on the warehouse's sales (WZ, and customer returns WZk when asked): sales value less
-- the purchase value of the deliveries the issued goods were taken from. The item, its unit and its figures come first:
-- the window's grid shows a new layout's first ten columns and starts the rest hidden.
SELECT t.[IDTowaru], t.[Nazwa], j.[Nazwa] AS [Jednostka],
    CAST(SUM(s.[Ilosc]) AS decimal(18,4)) AS [Ilość sprzedana],
    CAST(SUM(s.[Sprzedaz]) AS decimal(18,2)) AS [Wartość sprzedaży],
    CAST(SUM(s.[Zakup]) AS decimal(18,2)) AS [Wartość zakupu],
    CAST(SUM(s.[Sprzedaz]) - SUM(s.[Zakup]) AS decimal(18,2)) AS [Zysk ze sprzedaży],
    CAST(CASE WHEN SUM(s.[Sprzedaz]) <> 0 THEN (SUM(s.[Sprzedaz]) - SUM(s.[Zakup])) * 100 / SUM(s.[Sprzedaz]) ELSE 0 END AS decimal(18,2)) AS [Marża %],
    CAST(ISNULL((SELECT SUM(ol.[Quantity]) FROM [dbo].[OrderLines] ol JOIN [dbo].[Orders] od ON od.[IDOrder] = ol.[IDOrder]
                 WHERE ol.[IDItem] = t.[IDTowaru] AND od.[IDOrderType] = 15 AND od.[Date] >= @DataMin AND od.[Date] <= @DataMax
                   AND (@IDKontrahenta IS NULL OR od.[IDAccount] = @IDKontrahenta)), 0) AS decimal(18,4)) AS [Zamówiono],
    CAST(ISNULL((SELECT SUM([dbo].[OrderLineRealization](ol.[IDOrderLine])) FROM [dbo].[OrderLines] ol JOIN [dbo].[Orders] od ON od.[IDOrder] = ol.[IDOrder]
                 WHERE ol.[IDItem] = t.[IDTowaru] AND od.[IDOrderType] = 15 AND od.[Date] >= @DataMin AND od.[Date] <= @DataMax
                   AND (@IDKontrahenta IS NULL OR od.[IDAccount] = @IDKontrahenta)), 0) AS decimal(18,4)) AS [Zrealizowano],
    t.[KodKreskowy] AS [Kod kreskowy], g.[Nazwa] AS [Grupa]
FROM (
    SELECT e.[IDTowaru],
        CASE WHEN m.[IDRodzajuRuchuMagazynowego] = 4 THEN -e.[Ilosc] ELSE e.[Ilosc] END AS [Ilosc],
        CASE WHEN m.[IDRodzajuRuchuMagazynowego] = 4 THEN -1 ELSE 1 END * e.[Ilosc] * ISNULL(e.[CenaJednostkowa], 0) AS [Sprzedaz],
        CASE WHEN m.[IDRodzajuRuchuMagazynowego] = 4 THEN -e.[Ilosc] * ISNULL(e.[CenaJednostkowa], 0)
             ELSE COALESCE((SELECT SUM(z.[Ilosc] * ISNULL(p.[CenaJednostkowa], 0)) FROM [dbo].[ZaleznosciPZWZ] z
                            JOIN [dbo].[ElementRuchuMagazynowego] p ON p.[IDElementuRuchuMagazynowego] = z.[IDElementuPZ]
                            WHERE z.[IDElementuWZ] = e.[IDElementuRuchuMagazynowego]),
                           CASE WHEN ISNULL(tt.[Usluga], 0) <> 0 THEN 0 ELSE e.[Ilosc] * [dbo].[ItemAvgPurchasePrice](e.[IDTowaru], m.[Data]) END) END AS [Zakup]
    FROM [dbo].[ElementRuchuMagazynowego] e
    JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
    JOIN [dbo].[Towar] tt ON tt.[IDTowaru] = e.[IDTowaru]
    WHERE m.[IDMagazynu] = @IDMagazynu AND m.[Data] >= @DataMin AND m.[Data] <= @DataMax
      AND (m.[IDRodzajuRuchuMagazynowego] = 2 OR (@IncludeKWZ = 1 AND m.[IDRodzajuRuchuMagazynowego] = 4))
      AND (@IDKontrahenta IS NULL OR m.[IDKontrahenta] = @IDKontrahenta)
      AND ((@IncludeServices = 1 AND ISNULL(tt.[Usluga], 0) <> 0) OR (@IncludeItems = 1 AND ISNULL(tt.[Usluga], 0) = 0))
) s
JOIN [dbo].[Towar] t ON t.[IDTowaru] = s.[IDTowaru]
LEFT JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = t.[IDGrupyTowarow]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
WHERE (ISNULL(@IDGrupyTowarow, 0) = 0 OR t.[IDGrupyTowarow] = @IDGrupyTowarow)
GROUP BY t.[IDTowaru], t.[Nazwa], t.[KodKreskowy], g.[Nazwa], j.[Nazwa]

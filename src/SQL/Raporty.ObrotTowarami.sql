-- Turnover of the warehouse's items in the period: stock and value before it, what came in and went
-- out (documents of the contractor only when one is chosen), stock and value at its end. [Towar] is what the
-- window's hint box searches, [Nazwa] what it sorts by. The stock before the period leaves out what an approved
-- opening balance (dbo.OBCutOff) cut off; one in the period takes out, at its date, what was on stock just before it
-- (one row per item, so the stock it replaces counts once, as in or out by its sign). The item, its unit and its
-- figures come first: the window's grid shows a new layout's first ten columns and starts the rest hidden.
-- Services have no stock and no value in the warehouse (Magazyn.Value.sql): a service's lines are not counted.
SELECT t.[IDTowaru], t.[Nazwa] AS [Towar], j.[Nazwa] AS [Jednostka],
    CAST(ISNULL(o.[IloscP], 0) AS decimal(18,4)) AS [Stan początkowy],
    CAST(ISNULL(o.[WartoscP], 0) AS decimal(18,2)) AS [Wartość początkowa],
    CAST(ISNULL(o.[IloscWe], 0) AS decimal(18,4)) AS [Ilość wchodząca],
    CAST(ISNULL(o.[WartoscWe], 0) AS decimal(18,2)) AS [Wartość wchodząca],
    CAST(ISNULL(o.[IloscWy], 0) AS decimal(18,4)) AS [Ilość wychodząca],
    CAST(ISNULL(o.[WartoscWy], 0) AS decimal(18,2)) AS [Wartość wychodząca],
    CAST(ISNULL(o.[IloscP], 0) + ISNULL(o.[IloscWe], 0) - ISNULL(o.[IloscWy], 0) AS decimal(18,4)) AS [Stan końcowy],
    CAST(ISNULL(o.[WartoscP], 0) + ISNULL(o.[WartoscWe], 0) - ISNULL(o.[WartoscWy], 0) AS decimal(18,2)) AS [Wartość końcowa],
    CAST(ISNULL(o.[IloscWe], 0) - ISNULL(o.[IloscWy], 0) AS decimal(18,4)) AS [Bilans ilości],
    CAST(ISNULL(o.[WartoscWe], 0) - ISNULL(o.[WartoscWy], 0) AS decimal(18,2)) AS [Bilans wartości],
    t.[KodKreskowy] AS [Kod kreskowy], g.[Nazwa] AS [Grupa], t.[Nazwa]
FROM [dbo].[Towar] t
LEFT JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = t.[IDGrupyTowarow]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
LEFT JOIN (
    SELECT x.[IDTowaru],
        SUM(CASE WHEN x.[Data] < @dataMin THEN x.[Ilosc] ELSE 0 END) AS [IloscP],
        SUM(CASE WHEN x.[Data] < @dataMin THEN x.[Wartosc] ELSE 0 END) AS [WartoscP],
        SUM(CASE WHEN x.[Data] >= @dataMin AND x.[Okres] = 1 AND x.[Ilosc] > 0 THEN x.[Ilosc] ELSE 0 END) AS [IloscWe],
        SUM(CASE WHEN x.[Data] >= @dataMin AND x.[Okres] = 1 AND x.[Wartosc] > 0 THEN x.[Wartosc] ELSE 0 END) AS [WartoscWe],
        SUM(CASE WHEN x.[Data] >= @dataMin AND x.[Okres] = 1 AND x.[Ilosc] < 0 THEN -x.[Ilosc] ELSE 0 END) AS [IloscWy],
        SUM(CASE WHEN x.[Data] >= @dataMin AND x.[Okres] = 1 AND x.[Wartosc] < 0 THEN -x.[Wartosc] ELSE 0 END) AS [WartoscWy],
        SUM(CASE WHEN x.[Data] >= @dataMin AND x.[Okres] = 1 THEN 1 ELSE 0 END) AS [Ruchy]
    FROM (
        SELECT e.[IDTowaru], m.[Data],
            e.[Ilosc] * CASE WHEN m.[Operator] <> 0 THEN m.[Operator] WHEN m.[IDRodzajuRuchuMagazynowego] = 27 THEN 1 ELSE 0 END AS [Ilosc],
            [dbo].[ElementStockValue](e.[IDElementuRuchuMagazynowego], CASE WHEN m.[Operator] <> 0 THEN m.[Operator] WHEN m.[IDRodzajuRuchuMagazynowego] IN (8, 27) THEN 1 ELSE 0 END) AS [Wartosc],
            CASE WHEN (@IDKontrahenta IS NULL OR m.[IDKontrahenta] = @IDKontrahenta)
                  AND (@AllowZLDocs = 1 OR m.[IDRodzajuRuchuMagazynowego] <> 27)
                  AND (@AllowDiscountDocs = 1 OR m.[IDRodzajuRuchuMagazynowego] <> 8) THEN 1 ELSE 0 END AS [Okres]
        FROM [dbo].[ElementRuchuMagazynowego] e
        JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
        WHERE m.[IDMagazynu] = @IDMagazynu AND m.[Data] <= @dataMax
          AND [dbo].[OBCutOff](m.[IDRuchuMagazynowego], m.[IDMagazynu], m.[Data], DATEADD(ms, -3, @dataMin)) = 0
        UNION ALL
        SELECT e.[IDTowaru], b.[Data],
            -SUM(e.[Ilosc] * CASE WHEN m.[Operator] <> 0 THEN m.[Operator] WHEN m.[IDRodzajuRuchuMagazynowego] = 27 THEN 1 ELSE 0 END),
            -SUM([dbo].[ElementStockValue](e.[IDElementuRuchuMagazynowego], CASE WHEN m.[Operator] <> 0 THEN m.[Operator] WHEN m.[IDRodzajuRuchuMagazynowego] IN (8, 27) THEN 1 ELSE 0 END)),
            CASE WHEN @IDKontrahenta IS NULL OR b.[IDKontrahenta] = @IDKontrahenta THEN 1 ELSE 0 END
        FROM [dbo].[RuchMagazynowy] b
        JOIN [dbo].[RuchMagazynowy] m ON m.[IDMagazynu] = b.[IDMagazynu] AND m.[Data] <= b.[Data] AND m.[IDRuchuMagazynowego] <> b.[IDRuchuMagazynowego]
        JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDRuchuMagazynowego] = m.[IDRuchuMagazynowego]
        WHERE b.[IDRodzajuRuchuMagazynowego] = 12 AND b.[Operator] = 1 AND b.[IDMagazynu] = @IDMagazynu AND b.[Data] >= @dataMin AND b.[Data] <= @dataMax
          AND [dbo].[OBCutOff](m.[IDRuchuMagazynowego], m.[IDMagazynu], m.[Data], DATEADD(ms, -3, b.[Data])) = 0
        GROUP BY b.[IDRuchuMagazynowego], b.[Data], b.[IDKontrahenta], e.[IDTowaru]
    ) x
    GROUP BY x.[IDTowaru]
) o ON o.[IDTowaru] = t.[IDTowaru] AND ISNULL(t.[Usluga], 0) = 0
WHERE t.[IDMagazynu] = @IDMagazynu
  AND (ISNULL(@IDGrupyTowarow, 0) = 0 OR t.[IDGrupyTowarow] = @IDGrupyTowarow)
  AND (@AllItems = 1 OR ISNULL(o.[Ruchy], 0) > 0)

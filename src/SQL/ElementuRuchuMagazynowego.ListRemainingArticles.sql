SELECT s.[IDTowaru], s.[ilosc], CAST(s.[ilosc] * [dbo].[ItemAvgStockPrice](s.[IDTowaru], @WarehouseID, @Date) AS decimal(18,4)) AS [wartosc]
FROM (SELECT e.[IDTowaru], SUM(e.[Ilosc] * m.[Operator]) AS [ilosc]
      FROM [dbo].[ElementRuchuMagazynowego] e
      JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
      WHERE m.[IDMagazynu] = @WarehouseID AND m.[Data] <= @Date AND m.[Operator] <> 0 AND [dbo].[OBCutOff](m.[IDRuchuMagazynowego], m.[IDMagazynu], m.[Data], @Date) = 0
      GROUP BY e.[IDTowaru]) s
JOIN [dbo].[Towar] t ON t.[IDTowaru] = s.[IDTowaru]
WHERE ISNULL(t.[Usluga], 0) = 0 AND s.[ilosc] <> 0
  AND s.[IDTowaru] NOT IN (SELECT x.[IDTowaru] FROM [dbo].[ElementRuchuMagazynowego] x WHERE x.[IDRuchuMagazynowego] = @DocumentID AND x.[IDTowaru] IS NOT NULL)
ORDER BY t.[Nazwa]

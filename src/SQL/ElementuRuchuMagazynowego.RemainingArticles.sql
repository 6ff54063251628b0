SELECT t.[IDTowaru], t.[Nazwa], t.[KodKreskowy] AS [Kod kreskowy], j.[Nazwa] AS [Jednostka], s.[ilosc] AS [Stan],
       [dbo].[ItemAvgStockPrice](t.[IDTowaru], @MagID, @date) AS [Cena jednostkowa]
FROM (SELECT e.[IDTowaru], SUM(e.[Ilosc] * m.[Operator]) AS [ilosc]
      FROM [dbo].[ElementRuchuMagazynowego] e
      JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
      WHERE m.[IDMagazynu] = @MagID AND m.[Data] <= @date AND m.[Operator] <> 0 AND [dbo].[OBCutOff](m.[IDRuchuMagazynowego], m.[IDMagazynu], m.[Data], @date) = 0
      GROUP BY e.[IDTowaru]) s
JOIN [dbo].[Towar] t ON t.[IDTowaru] = s.[IDTowaru]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
WHERE ISNULL(t.[Usluga], 0) = 0 AND s.[ilosc] > 0
  AND s.[IDTowaru] NOT IN (SELECT x.[IDTowaru] FROM [dbo].[ElementRuchuMagazynowego] x WHERE x.[IDRuchuMagazynowego] = @DocID AND x.[IDTowaru] IS NOT NULL)

SELECT e.[IDTowaru], e.[IDElementuRuchuMagazynowego] AS [IDElementuPZ], e.[Ilosc] - ISNULL(e.[Wydano], 0) AS [Ilosc]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RuchMagazynowy] r ON r.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
WHERE r.[IDMagazynu] = @MagID AND r.[Data] <= @Date AND r.[Operator] = 1 AND e.[Ilosc] - ISNULL(e.[Wydano], 0) > 0
  AND [dbo].[OBCutOff](r.[IDRuchuMagazynowego], r.[IDMagazynu], r.[Data], @Date) = 0
ORDER BY e.[IDTowaru], r.[Data]

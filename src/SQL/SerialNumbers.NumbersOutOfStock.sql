SELECT DISTINCT s.[Number] AS [Nazwa], s.[Number]
FROM [dbo].[SerialNumbers] s
JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = s.[IDElementuRuchuMagazynowego]
JOIN [dbo].[RuchMagazynowy] d ON d.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
WHERE e.[IDRuchuMagazynowego] = @DocID
  AND ISNULL((SELECT SUM(k.[Cnt]) FROM [dbo].[SNStock]('9999-12-31') k WHERE k.[Number] = s.[Number] AND k.[IDTowaru] = e.[IDTowaru] AND k.[IDMagazynu] = d.[IDMagazynu]), 0)
      + CASE WHEN e.[Ilosc] * d.[Operator] < 0 THEN 1 ELSE 0 END <= 0

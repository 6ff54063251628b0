UPDATE e SET [CenaJednostkowa] = ROUND(x.[Val] / x.[Qty], 4), [Zmodyfikowano] = GETDATE()
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
JOIN (SELECT z.[IDElementuWZ], SUM(z.[Ilosc]) AS [Qty], SUM(z.[Ilosc] * ISNULL(d.[CenaJednostkowa], 0)) AS [Val]
      FROM [dbo].[ZaleznosciPZWZ] z JOIN [dbo].[ElementRuchuMagazynowego] d ON d.[IDElementuRuchuMagazynowego] = z.[IDElementuPZ]
      GROUP BY z.[IDElementuWZ]) x ON x.[IDElementuWZ] = e.[IDElementuRuchuMagazynowego]
WHERE x.[Qty] > 0 AND (m.[IDRodzajuRuchuMagazynowego] = 2 OR (m.[IDRodzajuRuchuMagazynowego] = 13 AND e.[Ilosc] < 0))

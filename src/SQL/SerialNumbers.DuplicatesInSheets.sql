SELECT s.[Number], MIN(t.[Nazwa]) AS [Nazwa]
FROM [dbo].[SerialNumbers] s
JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = s.[IDElementuRuchuMagazynowego]
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
LEFT JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
@WHERE_CLAUSE
GROUP BY s.[Number]
HAVING COUNT(*) > 1

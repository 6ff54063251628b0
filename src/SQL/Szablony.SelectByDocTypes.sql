SELECT DISTINCT s.[IDSzablonu]
FROM [dbo].[RodzajRuchuMagazynowego] r
JOIN [dbo].[Szablony] s ON s.[IDSzablonu] = r.[IDSzablonu]
WHERE r.[IDRodzajuRuchuMagazynowego] IN (@DocTypeIDs) AND ISNULL(s.[CzyZlozony], 0) = 0

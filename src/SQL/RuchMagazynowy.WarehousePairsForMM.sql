SELECT DISTINCT s.[IDMagazynu] AS [IDMagazynuZ], d.[IDMagazynu] AS [IDMagazynuDo]
FROM [dbo].[PrzesunieciaMM] p
JOIN [dbo].[RuchMagazynowy] s ON s.[IDRuchuMagazynowego] = p.[IDRuchuMagazynowegoZ]
JOIN [dbo].[RuchMagazynowy] d ON d.[IDRuchuMagazynowego] = p.[IDRuchuMagazynowegoDo]
WHERE (p.[IDRuchuMagazynowegoDo] = @DocID OR p.[IDRuchuMagazynowegoZ] = @DocID) AND (s.[IDMagazynu] = @MagID OR d.[IDMagazynu] = @MagID)

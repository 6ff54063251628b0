SELECT DISTINCT d.[IDMagazynu] FROM [dbo].[PrzesunieciaMM] p
JOIN [dbo].[RuchMagazynowy] d ON d.[IDRuchuMagazynowego] = p.[IDRuchuMagazynowegoDo]
WHERE p.[IDRuchuMagazynowegoZ] IN (@IDS)

SELECT ISNULL((SELECT TOP 1 p.[IDRuchuMagazynowegoDo] FROM [dbo].[PrzesunieciaMM] p
    JOIN [dbo].[RuchMagazynowy] d ON d.[IDRuchuMagazynowego] = p.[IDRuchuMagazynowegoDo]
    JOIN [dbo].[RuchMagazynowy] s ON s.[IDRuchuMagazynowego] = p.[IDRuchuMagazynowegoZ]
    WHERE p.[IDRuchuMagazynowegoZ] = @IDRuchuMagazynowegoZ AND d.[IDMagazynu] = s.[IDMagazynu]), @IDRuchuMagazynowegoZ)

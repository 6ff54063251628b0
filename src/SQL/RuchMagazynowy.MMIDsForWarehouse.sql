SELECT p.[IDRuchuMagazynowegoDo], p.[IDRuchuMagazynowegoZ]
FROM [dbo].[PrzesunieciaMM] p
JOIN [dbo].[RuchMagazynowy] s ON s.[IDRuchuMagazynowego] = p.[IDRuchuMagazynowegoZ]
JOIN [dbo].[RuchMagazynowy] d ON d.[IDRuchuMagazynowego] = p.[IDRuchuMagazynowegoDo]
WHERE (s.[IDMagazynu] = @MagID OR d.[IDMagazynu] = @MagID) AND s.[Data] >= @DateFrom AND s.[Data] < DATEADD(day, 1, @DateTo)

SELECT CAST(ISNULL(w.[Prio], N'0') AS int) FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[WarehouseLocations] w ON w.[IDWarehouseLocation] = e.[IDWarehouseLocation]
WHERE e.[IDElementuRuchuMagazynowego] = @ID AND ISNUMERIC(ISNULL(w.[Prio], N'0')) = 1

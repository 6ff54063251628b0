SELECT TOP 1 e.[IDWarehouseLocation]
FROM [dbo].[ElementRuchuMagazynowego] e
WHERE e.[IDRuchuMagazynowego] = @DocID AND e.[IDWarehouseLocation] IS NOT NULL
ORDER BY e.[IDElementuRuchuMagazynowego]

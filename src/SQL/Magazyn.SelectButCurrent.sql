SELECT m.[IDMagazynu], m.[Nazwa], m.[Symbol]
FROM [dbo].[Magazyn] m
WHERE ISNULL(m.[Hidden], 0) = 0 AND m.[IDMagazynu] <> @CurrentWarehouseID

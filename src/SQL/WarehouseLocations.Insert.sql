INSERT INTO [dbo].[WarehouseLocations] ([IDMagazynu], [LocationCode], [LocationName], [IsArchive]) VALUES (@IDMagazynu, @LocationCode, @LocationCode, 0);
SELECT CAST(SCOPE_IDENTITY() AS int)

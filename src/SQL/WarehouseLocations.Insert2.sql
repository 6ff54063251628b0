INSERT INTO [dbo].[WarehouseLocations] ([IDMagazynu], [LocationCode], [LocationName], [Prio], [IsArchive]) VALUES (@IDMagazynu, @LocationCode, @LocationName, @Prio, 0);
SELECT CAST(SCOPE_IDENTITY() AS int)

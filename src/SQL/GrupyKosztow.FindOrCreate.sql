IF NOT EXISTS (SELECT 1 FROM [dbo].[GrupyKosztow] WHERE [Nazwa] = @Name AND [IDMagazynu] = @WarehouseID)
    INSERT INTO [dbo].[GrupyKosztow] ([Nazwa], [IDMagazynu]) VALUES (@Name, @WarehouseID);
SELECT TOP 1 [IDGrupyKosztow] FROM [dbo].[GrupyKosztow] WHERE [Nazwa] = @Name AND [IDMagazynu] = @WarehouseID ORDER BY [IDGrupyKosztow]

DECLARE @NewLibID int;
INSERT INTO [dbo].[Biblioteka] ([NazwaBiblioteki], [KodBiblioteki], [IDMagazynu], [Archiwum])
VALUES (@LibName, @LibCode, @WarehouseID, 0);
SET @NewLibID = CAST(SCOPE_IDENTITY() AS int);
UPDATE [dbo].[Towar] SET [IDMaterialLibrary] = @NewLibID WHERE [IDTowaru] = @ItemID;
SELECT @NewLibID;

IF EXISTS (SELECT 1 FROM [dbo].[Biblioteka] WHERE [IDBiblioteki] = @LibID)
BEGIN
    UPDATE [dbo].[Biblioteka]
    SET [NazwaBiblioteki] = @Name, [KodBiblioteki] = @Code, [IDMagazynu] = @MagID, [IDWarehouseLocation] = @LocationID
    WHERE [IDBiblioteki] = @LibID;
    SELECT @LibID;
END
ELSE
BEGIN
    INSERT INTO [dbo].[Biblioteka] ([NazwaBiblioteki], [KodBiblioteki], [IDMagazynu], [IDWarehouseLocation], [Archiwum])
    VALUES (@Name, @Code, @MagID, @LocationID, 0);
    SELECT CAST(SCOPE_IDENTITY() AS int);
END

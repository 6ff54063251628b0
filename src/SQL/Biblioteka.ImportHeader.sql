DECLARE @LibID int, @ProdID int;
SELECT TOP 1 @LibID = [IDBiblioteki] FROM [dbo].[Biblioteka]
WHERE [IDMagazynu] = @WarehouseID
  AND ((@Code IS NOT NULL AND [KodBiblioteki] = @Code) OR (@Code IS NULL AND [NazwaBiblioteki] = @Name))
ORDER BY [IDBiblioteki];
IF @LibID IS NULL
BEGIN
    INSERT INTO [dbo].[Biblioteka] ([NazwaBiblioteki], [KodBiblioteki], [IDMagazynu], [Archiwum])
    VALUES (ISNULL(@Name, @Code), @Code, @WarehouseID, 0);
    SET @LibID = CAST(SCOPE_IDENTITY() AS int);
END
ELSE IF @Name IS NOT NULL
    UPDATE [dbo].[Biblioteka] SET [NazwaBiblioteki] = @Name WHERE [IDBiblioteki] = @LibID;
-- the product made of the library's items (its raw materials)
IF @ProdCode IS NOT NULL OR @ProdName IS NOT NULL
BEGIN
    SELECT TOP 1 @ProdID = [IDTowaru] FROM [dbo].[Towar]
    WHERE [IDMagazynu] = @WarehouseID
      AND ((@ProdCode IS NOT NULL AND [KodKreskowy] = @ProdCode) OR (@ProdCode IS NULL AND [Nazwa] = @ProdName))
    ORDER BY [IDTowaru];
    IF @ProdID IS NULL
    BEGIN
        RAISERROR(N'Nie znaleziono produktu: %s', 16, 1, @ProdName);
        RETURN;
    END
    UPDATE [dbo].[Towar] SET [IDMaterialLibrary] = NULL WHERE [IDMaterialLibrary] = @LibID AND [IDTowaru] <> @ProdID;
    UPDATE [dbo].[Towar] SET [IDMaterialLibrary] = @LibID WHERE [IDTowaru] = @ProdID;
END
SELECT @LibID;

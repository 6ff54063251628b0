-- Copies the library with its elements into warehouse @DstWarehouseID. In another warehouse each item
-- is replaced by that warehouse's item with the same barcode (else the same name). @Overwrite = 1
-- refills a library of the same name already there.
DECLARE @SrcMagID int, @Missing nvarchar(255);
SELECT @SrcMagID = [IDMagazynu] FROM [dbo].[Biblioteka] WHERE [IDBiblioteki] = @SrcLibID;
IF @SrcMagID IS NULL
BEGIN
    RAISERROR(N'Biblioteka nie istnieje.', 16, 1);
    RETURN;
END
DECLARE @Map TABLE ([IDElementu] int, [IDTowaru] int);
INSERT INTO @Map ([IDElementu], [IDTowaru])
SELECT eb.[IDElementuBiblioteki],
       CASE WHEN ISNULL(@SrcMagID, -1) = @DstWarehouseID THEN eb.[IDTowaru] ELSE
           ISNULL((SELECT TOP 1 d.[IDTowaru] FROM [dbo].[Towar] d
                   WHERE d.[IDMagazynu] = @DstWarehouseID AND ISNULL(t.[KodKreskowy], N'') <> N'' AND d.[KodKreskowy] = t.[KodKreskowy] ORDER BY d.[IDTowaru]),
                  (SELECT TOP 1 d.[IDTowaru] FROM [dbo].[Towar] d
                   WHERE d.[IDMagazynu] = @DstWarehouseID AND d.[Nazwa] = t.[Nazwa] ORDER BY d.[IDTowaru])) END
FROM [dbo].[ElementBiblioteki] eb
JOIN [dbo].[Towar] t ON t.[IDTowaru] = eb.[IDTowaru]
WHERE eb.[IDBiblioteki] = @SrcLibID;
SELECT TOP 1 @Missing = t.[Nazwa] FROM @Map m
JOIN [dbo].[ElementBiblioteki] eb ON eb.[IDElementuBiblioteki] = m.[IDElementu]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = eb.[IDTowaru]
WHERE m.[IDTowaru] IS NULL;
IF @Missing IS NOT NULL
BEGIN
    RAISERROR(N'Brak towaru %s w magazynie docelowym.', 16, 1, @Missing);
    RETURN;
END
SET @NewLibID = NULL;
IF @Overwrite = 1
    SELECT TOP 1 @NewLibID = [IDBiblioteki] FROM [dbo].[Biblioteka]
    WHERE [IDMagazynu] = @DstWarehouseID AND [NazwaBiblioteki] = @Name AND [IDBiblioteki] <> @SrcLibID
    ORDER BY [IDBiblioteki];
IF @NewLibID IS NULL
BEGIN
    INSERT INTO [dbo].[Biblioteka] ([NazwaBiblioteki], [KodBiblioteki], [IDMagazynu], [IDWarehouseLocation], [Archiwum])
    SELECT @Name, [KodBiblioteki], @DstWarehouseID,
           CASE WHEN [IDMagazynu] = @DstWarehouseID THEN [IDWarehouseLocation] ELSE NULL END, 0
    FROM [dbo].[Biblioteka] WHERE [IDBiblioteki] = @SrcLibID;
    SET @NewLibID = CAST(SCOPE_IDENTITY() AS int);
END
ELSE
BEGIN
    DELETE FROM [dbo].[LibReplacements]
    WHERE [IDLibraryElement] IN (SELECT [IDElementuBiblioteki] FROM [dbo].[ElementBiblioteki] WHERE [IDBiblioteki] = @NewLibID);
    DELETE FROM [dbo].[ElementBiblioteki] WHERE [IDBiblioteki] = @NewLibID;
END
INSERT INTO [dbo].[ElementBiblioteki] ([IDBiblioteki], [IDTowaru], [Ilosc], [Cena], [CenaZakupu])
SELECT @NewLibID, m.[IDTowaru], eb.[Ilosc], eb.[Cena], eb.[CenaZakupu]
FROM [dbo].[ElementBiblioteki] eb
JOIN @Map m ON m.[IDElementu] = eb.[IDElementuBiblioteki]
ORDER BY eb.[IDElementuBiblioteki];
EXEC [dbo].[CopyDedicatedFields] N'Biblioteka', N'IDBiblioteki', @SrcLibID, N'Biblioteka', N'IDBiblioteki', @NewLibID;

IF EXISTS (SELECT 1 FROM [dbo].[LibReplacements] WHERE [IDLibraryElement] = @ElementID AND [IDItem] = @ItemID)
BEGIN
    RAISERROR(N'Towar już jest na liście.', 16, 3);
    RETURN;
END
IF NOT EXISTS (SELECT 1 FROM [dbo].[ElementBiblioteki] eb
               JOIN [dbo].[Towar] t ON t.[IDTowaru] = eb.[IDTowaru]
               JOIN [dbo].[Towar] r ON r.[IDTowaru] = @ItemID
               WHERE eb.[IDElementuBiblioteki] = @ElementID AND ISNULL(r.[IDMagazynu], -1) = ISNULL(t.[IDMagazynu], -1))
BEGIN
    RAISERROR(N'Towar pochodzi z innego magazynu.', 16, 4);
    RETURN;
END
INSERT INTO [dbo].[LibReplacements] ([IDLibraryElement], [IDItem]) VALUES (@ElementID, @ItemID);

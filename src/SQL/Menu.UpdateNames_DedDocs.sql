-- Renames the menu entries of a derived document type after the type changed, and points them at the
-- edit and list windows of its (possibly new) family.
UPDATE [dbo].[Menu]
SET [Nazwa] = ISNULL([Name], [Nazwa]) + N' - ' + @TypeName,
    [Klasa] = CASE WHEN [Klasa] = [DocEditWndName] THEN @DocEditWndName
                   WHEN [Klasa] = [DocListWndName] THEN @DocListWndName
                   ELSE [Klasa] END,
    [TypeDbName] = @TypeDbName,
    [TypeShortName] = @TypeShortName,
    [TypeName] = @TypeName,
    [NormalizedTypeName] = @NormalizedTypeName,
    [DocEditWndName] = @DocEditWndName,
    [DocListWndName] = @DocListWndName
WHERE [IDDocumentType] = @TypeID

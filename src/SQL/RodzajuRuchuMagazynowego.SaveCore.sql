IF ISNULL(@ID, 0) > 0 AND EXISTS (SELECT 1 FROM [dbo].[RodzajRuchuMagazynowego] WHERE [IDRodzajuRuchuMagazynowego] = @ID)
BEGIN
    UPDATE [dbo].[RodzajRuchuMagazynowego] SET [Nazwa] = @Name, [IDVatRate] = @VatID, [ShortName] = @ShortName, [DbName] = @DbName, [IDParent] = @ParentID
    WHERE [IDRodzajuRuchuMagazynowego] = @ID;
    SELECT @ID;
END
ELSE
BEGIN
    INSERT INTO [dbo].[RodzajRuchuMagazynowego] ([Nazwa], [IDVatRate], [ShortName], [DbName], [IDParent], [Operator], [TemplateTypeID], [AccountType], [NumberTemplate],
        [BlockadeType], [BlockadeValue], [IsAccountMandatory], [IsNumberUnique])
    SELECT @Name, @VatID, @ShortName, @DbName, @ParentID, p.[Operator], p.[TemplateTypeID], p.[AccountType], @ShortName + N'/$/yyyy', -1, -1, 0, 1
    FROM (SELECT 1 AS [x]) d LEFT JOIN [dbo].[RodzajRuchuMagazynowego] p ON p.[IDRodzajuRuchuMagazynowego] = @ParentID;
    SELECT CAST(SCOPE_IDENTITY() AS int);
END

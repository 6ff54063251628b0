DECLARE @Operator int, @IsNew bit;
SELECT @Operator = ISNULL([Operator], 0) FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @DocumentID;
SET @IsNew = CASE WHEN ISNULL(@ElementID, 0) <= 0 THEN 1 ELSE 0 END;
IF @IsNew = 1
BEGIN
    INSERT INTO [dbo].[ElementRuchuMagazynowego] ([IDRuchuMagazynowego], [IDTowaru], [Ilosc], [CenaJednostkowa], [Uwagi], [Uzytkownik], [IDUserCreated],
        [IDWarehouseLocation], [Wydano], [Utworzono], [Zmodyfikowano], [Jednostka])
    SELECT @DocumentID, @ArticleID, @Amount, @Price, @Comment, @UserID, @UserID, @LocationID, 0, GETDATE(), GETDATE(),
        (SELECT j.[Nazwa] FROM [dbo].[Towar] t JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary] WHERE t.[IDTowaru] = @ArticleID);
    SET @ElementID = CAST(SCOPE_IDENTITY() AS int);
END
ELSE
BEGIN
    UPDATE [dbo].[ElementRuchuMagazynowego]
    SET [IDTowaru] = @ArticleID, [Ilosc] = @Amount, [CenaJednostkowa] = @Price, [Uwagi] = @Comment, [Uzytkownik] = @UserID,
        [IDWarehouseLocation] = ISNULL(@LocationID, [IDWarehouseLocation]), [Zmodyfikowano] = GETDATE()
    WHERE [IDElementuRuchuMagazynowego] = @ElementID;
END
IF @SnGuid IS NOT NULL
BEGIN
    DELETE FROM [dbo].[SerialNumbers] WHERE [IDElementuRuchuMagazynowego] = @ElementID;
    INSERT INTO [dbo].[SerialNumbers] ([IDElementuRuchuMagazynowego], [IDTowaru], [Number])
    SELECT @ElementID, @ArticleID, [StringParam] FROM [dbo].[Parameters] WHERE [GUID] = @SnGuid;
END
IF @Operator = -1 OR (@Operator = 1 AND @Amount < 0)
    EXEC [dbo].[AllocateIssueElement] @ElementID, @ParamGUID;

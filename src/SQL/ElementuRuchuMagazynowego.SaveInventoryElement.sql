DECLARE @ID int;
SET @ID = ISNULL(@ElementID, 0);
IF @ID <= 0
BEGIN
    INSERT INTO [dbo].[ElementRuchuMagazynowego] ([IDRuchuMagazynowego], [IDTowaru], [Ilosc], [CenaJednostkowa], [DataWaznosci], [NumerSerii], [Uwagi],
        [Uzytkownik], [IDUserCreated], [Wydano], [Utworzono], [Zmodyfikowano])
    VALUES (@DocumentID, @ArticleID, @Amount, @Price, @ValidityDate, @Series, @Comment, @UserID, @UserID, 0, GETDATE(), GETDATE());
    SET @ID = CAST(SCOPE_IDENTITY() AS int);
END
ELSE
    UPDATE [dbo].[ElementRuchuMagazynowego]
    SET [IDTowaru] = @ArticleID, [Ilosc] = @Amount, [CenaJednostkowa] = @Price, [DataWaznosci] = @ValidityDate, [NumerSerii] = @Series,
        [Uwagi] = @Comment, [Uzytkownik] = @UserID, [Zmodyfikowano] = GETDATE()
    WHERE [IDElementuRuchuMagazynowego] = @ID;
SELECT @ID

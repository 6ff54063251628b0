DECLARE @ID int;
SET @ID = ISNULL(@IDElementuWZ, -1);
IF @ID <= 0
BEGIN
    INSERT INTO [dbo].[ElementRuchuMagazynowego] ([IDRuchuMagazynowego], [IDTowaru], [Ilosc], [CenaJednostkowa], [Uwagi], [Uzytkownik], [IDUserCreated],
        [Wydano], [Utworzono], [Zmodyfikowano], [Jednostka])
    SELECT @IDRuchuMagazynowego, @IDTowaru, @Ilosc, @CenaJednostkowa, @Uwagi, @IDUzytkownika, @IDUzytkownika, 0, GETDATE(), GETDATE(),
        (SELECT j.[Nazwa] FROM [dbo].[Towar] t JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary] WHERE t.[IDTowaru] = @IDTowaru);
    SET @ID = CAST(SCOPE_IDENTITY() AS int);
END
ELSE
    UPDATE [dbo].[ElementRuchuMagazynowego]
    SET [IDTowaru] = @IDTowaru, [Ilosc] = @Ilosc, [CenaJednostkowa] = @CenaJednostkowa, [Uwagi] = @Uwagi, [Uzytkownik] = @IDUzytkownika, [Zmodyfikowano] = GETDATE()
    WHERE [IDElementuRuchuMagazynowego] = @ID;
EXEC [dbo].[AllocateIssueElement] @ID, @GUID;
SELECT @ID

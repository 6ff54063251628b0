DECLARE @ID int;
INSERT INTO [dbo].[ElementRuchuMagazynowego] ([IDRuchuMagazynowego], [IDTowaru], [Ilosc], [CenaJednostkowa], [Uwagi], [Uzytkownik], [IDUserCreated], [Wydano], [Utworzono], [Zmodyfikowano])
VALUES (@IDRuchuMagazynowego, @IDTowaru, @Ilosc, @CenaJednostkowa, @Uwagi, @IDUzytkownika, @IDUzytkownika, 0, GETDATE(), GETDATE());
SET @ID = CAST(SCOPE_IDENTITY() AS int);
IF EXISTS (SELECT 1 FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @IDRuchuMagazynowego AND [Operator] = -1)
    EXEC [dbo].[AllocateIssueElement] @ID, NULL;
SELECT @ID

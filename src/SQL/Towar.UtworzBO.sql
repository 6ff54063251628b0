-- The item's opening stock goes on the warehouse's opening balance, its most recent approved BO: the item's line there is
-- set to it, or added unless 0. A warehouse without one gets one dated before its documents, as an approved BO cuts off
-- the stock of the documents before it. Returns the BO (-1 when there is none).
DECLARE @IDMagazynu int, @Ilosc decimal(18,4), @Cena decimal(18,4), @IDDok int, @IDEl int;
SELECT @IDMagazynu = [IDMagazynu], @Ilosc = ISNULL([StanPoczatkowy], 0), @Cena = ISNULL([CenaPoczatkowa], 0)
FROM [dbo].[Towar] WHERE [IDTowaru] = @ID;
IF @IDMagazynu IS NULL
    SELECT -1;
ELSE
BEGIN
    SET @IDDok = [dbo].[MostRecentOB](GETDATE(), @IDMagazynu, 1);
    IF @IDDok = -1 AND @Ilosc <> 0
    BEGIN
        INSERT INTO [dbo].[RuchMagazynowy] ([IDRodzajuRuchuMagazynowego], [IDMagazynu], [IDUzytkownika], [Data], [NrDokumentu], [Operator], [Utworzono], [Zmodyfikowano])
        VALUES (12, @IDMagazynu, @IDUzytkownika, '19000101', N'BO', 1, GETDATE(), GETDATE());
        SET @IDDok = SCOPE_IDENTITY();
    END
    SELECT TOP 1 @IDEl = [IDElementuRuchuMagazynowego] FROM [dbo].[ElementRuchuMagazynowego]
    WHERE [IDRuchuMagazynowego] = @IDDok AND [IDTowaru] = @ID ORDER BY [IDElementuRuchuMagazynowego];
    IF @IDEl IS NOT NULL
        UPDATE [dbo].[ElementRuchuMagazynowego] SET [Ilosc] = @Ilosc, [CenaJednostkowa] = @Cena, [Zmodyfikowano] = GETDATE()
        WHERE [IDElementuRuchuMagazynowego] = @IDEl;
    ELSE IF @Ilosc <> 0
        INSERT INTO [dbo].[ElementRuchuMagazynowego] ([IDRuchuMagazynowego], [IDTowaru], [Ilosc], [CenaJednostkowa], [Wydano], [IDUserCreated], [Utworzono], [Zmodyfikowano])
        VALUES (@IDDok, @ID, @Ilosc, @Cena, 0, @IDUzytkownika, GETDATE(), GETDATE());
    SELECT @IDDok;
END

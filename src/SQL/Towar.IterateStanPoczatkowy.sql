DECLARE @IDMagazynu int, @Ilosc decimal(18,4), @Cena decimal(18,4), @IDDok int;
SELECT @Ilosc = ISNULL([StanPoczatkowy], 0), @Cena = ISNULL([CenaPoczatkowa], 0) FROM [dbo].[Towar] WHERE [IDTowaru] = @ItemID;
-- the line goes on the warehouse's opening balance (its most recent approved BO, else one dated before its documents), as in
-- Towar.UtworzBO.sql: a new approved BO would cut off the stock of the documents before it
SET @IDDok = [dbo].[MostRecentOB](GETDATE(), @WrhID, 1);
IF @IDDok = -1
BEGIN
    INSERT INTO [dbo].[RuchMagazynowy] ([IDRodzajuRuchuMagazynowego], [IDMagazynu], [IDUzytkownika], [Data], [NrDokumentu], [Operator], [Utworzono], [Zmodyfikowano])
    VALUES (12, @WrhID, @UserID, '19000101', N'BO', 1, GETDATE(), GETDATE());
    SET @IDDok = SCOPE_IDENTITY();
END
INSERT INTO [dbo].[ElementRuchuMagazynowego] ([IDRuchuMagazynowego], [IDTowaru], [Ilosc], [CenaJednostkowa], [Wydano], [NumerSerii], [DataWaznosci], [IDUserCreated], [Utworzono], [Zmodyfikowano])
VALUES (@IDDok, @ItemID, ISNULL(@Ilosc, 0), ISNULL(@Cena, 0), 0, @LotNr, @ValidityDate, @UserID, GETDATE(), GETDATE());
SELECT @IDDok

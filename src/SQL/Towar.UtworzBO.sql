DECLARE @IDMagazynu int, @Ilosc decimal(18,4), @Cena decimal(18,4), @IDDok int;
SELECT @IDMagazynu = [IDMagazynu], @Ilosc = ISNULL([StanPoczatkowy], 0), @Cena = ISNULL([CenaPoczatkowa], 0)
FROM [dbo].[Towar] WHERE [IDTowaru] = @ID;
IF @IDMagazynu IS NULL
    SELECT -1;
ELSE
BEGIN
    INSERT INTO [dbo].[RuchMagazynowy] ([IDRodzajuRuchuMagazynowego], [IDMagazynu], [IDUzytkownika], [Data], [NrDokumentu], [Operator], [Utworzono], [Zmodyfikowano])
    VALUES (12, @IDMagazynu, @IDUzytkownika, GETDATE(), N'BO', 1, GETDATE(), GETDATE());
    SET @IDDok = SCOPE_IDENTITY();
    INSERT INTO [dbo].[ElementRuchuMagazynowego] ([IDRuchuMagazynowego], [IDTowaru], [Ilosc], [CenaJednostkowa], [Wydano], [IDUserCreated], [Utworzono], [Zmodyfikowano])
    VALUES (@IDDok, @ID, @Ilosc, @Cena, 0, @IDUzytkownika, GETDATE(), GETDATE());
    SELECT @IDDok;
END

INSERT INTO [dbo].[ElementRuchuMagazynowego] ([IDRuchuMagazynowego], [IDTowaru], [Ilosc], [CenaJednostkowa], [Uwagi], [Uzytkownik], [IDUserCreated], [Wydano], [Utworzono], [Zmodyfikowano])
VALUES (@IDRuchuMagazynowego, @IDTowaru, @IloscRazem, @CenaZakupu, @Uwagi, @Uzytkownik, @Uzytkownik, 0, GETDATE(), GETDATE());
SELECT CAST(SCOPE_IDENTITY() AS int)

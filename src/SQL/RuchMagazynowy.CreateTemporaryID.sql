INSERT INTO [dbo].[RuchMagazynowy] ([IDMagazynu], [IDRodzajuRuchuMagazynowego], [IDUzytkownika], [Data], [Utworzono], [Zmodyfikowano], [Operator])
SELECT @IDMagazynu, @IDRodzajuRuchuMagazynowego, @IDUzytkownika, GETDATE(), GETDATE(), GETDATE(),
       CASE WHEN @IDRodzajuRuchuMagazynowego = 9 THEN -1
            WHEN @IDRodzajuRuchuMagazynowego IN (6, 8, 13, 27, 33) THEN 1
            ELSE ISNULL((SELECT r.[Operator] FROM [dbo].[RodzajRuchuMagazynowego] r WHERE r.[IDRodzajuRuchuMagazynowego] = @IDRodzajuRuchuMagazynowego), 0) END;
SELECT CAST(SCOPE_IDENTITY() AS int)

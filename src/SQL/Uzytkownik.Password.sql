SELECT TOP 1 [Haslo] FROM [dbo].[Uzytkownik] WHERE [IDUzytkownika] = @UserID

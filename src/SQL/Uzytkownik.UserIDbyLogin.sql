SELECT TOP 1 [IDUzytkownika] FROM [dbo].[Uzytkownik] WHERE [Login] = @Login ORDER BY [IDUzytkownika]

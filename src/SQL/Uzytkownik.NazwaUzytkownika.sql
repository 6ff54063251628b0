SELECT TOP 1 [NazwaUzytkownika] FROM [dbo].[Uzytkownik] WHERE [IDUzytkownika] = @IdUzytkownika

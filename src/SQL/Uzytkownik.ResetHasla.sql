-- Main administrator (ID 1) gets an empty login and no password.
UPDATE [dbo].[Uzytkownik] SET [Login] = N'', [Haslo] = NULL WHERE [IDUzytkownika] = 1

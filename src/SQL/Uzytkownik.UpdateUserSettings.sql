UPDATE [dbo].[Uzytkownik] SET [Settings] = @Xml WHERE [IDUzytkownika] = @UserID

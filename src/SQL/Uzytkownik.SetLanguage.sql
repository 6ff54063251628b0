UPDATE [dbo].[Uzytkownik] SET [IDLanguage] = @LangID WHERE [IDUzytkownika] = @UserID

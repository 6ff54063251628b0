UPDATE [dbo].[Uzytkownik]
SET [IDRoli] = @RoleID,
    [NazwaUzytkownika] = @Name,
    [Login] = @Login,
    [Haslo] = @Pass,
    [Aktywny] = @Active,
    [IDLanguage] = @LanguageID
WHERE [IDUzytkownika] = @UserID

INSERT INTO [dbo].[Uzytkownik] ([IDRoli], [NazwaUzytkownika], [Login], [Haslo], [Aktywny], [IDLanguage], [EmailUserSpecificSettings])
VALUES (@IDRoli, @NazwaUzytkownika, @Login, @Haslo, @Aktywny, @IDLanguage, 0);

SELECT CAST(SCOPE_IDENTITY() AS int)

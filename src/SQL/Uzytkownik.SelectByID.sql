SELECT [IDUzytkownika], [IDRoli], [NazwaUzytkownika], [Login], [Haslo], [Aktywny], [IDLanguage], [IDDefaultWarehouse],
       [EmailUserSpecificSettings], [EmailSender], [EmailServer], [EmailLogin], [EmailPassword], [EmailPort], [EmailSSL],
       [Settings]
FROM [dbo].[Uzytkownik]
WHERE [IDUzytkownika] = @UserID

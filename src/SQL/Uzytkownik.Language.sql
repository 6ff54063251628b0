SELECT TOP 1 l.[Code]
FROM [dbo].[Uzytkownik] u
INNER JOIN [dbo].[Languages] l ON l.[IDLanguage] = u.[IDLanguage]
WHERE u.[IDUzytkownika] = @IDUzytkownika

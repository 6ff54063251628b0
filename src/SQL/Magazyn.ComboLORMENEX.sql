SELECT m.[IDMagazynu], m.[Nazwa], m.[Symbol]
FROM [dbo].[Magazyn] m
JOIN [dbo].[UprawnieniaDoMagazynow] u ON u.[IDMagazynu] = m.[IDMagazynu] AND u.[IDUzytkownika] = @IDUzytkownika AND u.[Uprawniony] = 1

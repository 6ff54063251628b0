-- Every warehouse with the user's right to it.
SELECT m.[IDMagazynu], m.[Nazwa], CAST(ISNULL(u.[Uprawniony], 0) AS bit) AS [Uprawniony]
FROM [dbo].[Magazyn] m
LEFT JOIN [dbo].[UprawnieniaDoMagazynow] u ON u.[IDMagazynu] = m.[IDMagazynu] AND u.[IDUzytkownika] = @IDUzytkownika
ORDER BY m.[Nazwa]

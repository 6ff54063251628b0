SELECT COUNT(*) FROM [dbo].[Magazyn] m
JOIN [dbo].[UprawnieniaDoMagazynow] u ON u.[IDMagazynu] = m.[IDMagazynu] AND u.[IDUzytkownika] = @IDUzytkownika AND u.[Uprawniony] = 1
WHERE ISNULL(m.[Hidden], 0) = 0

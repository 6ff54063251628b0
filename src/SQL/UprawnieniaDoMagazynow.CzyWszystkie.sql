-- 1 when the user has the right to every warehouse, otherwise 0.
SELECT CASE WHEN EXISTS (
    SELECT 1 FROM [dbo].[Magazyn] m
    WHERE NOT EXISTS (SELECT 1 FROM [dbo].[UprawnieniaDoMagazynow] u
                      WHERE u.[IDMagazynu] = m.[IDMagazynu] AND u.[IDUzytkownika] = @IdUzytkownika AND u.[Uprawniony] = 1))
THEN 0 ELSE 1 END

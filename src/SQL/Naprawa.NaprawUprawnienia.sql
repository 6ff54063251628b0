-- Restores missing rights: every role gets a row for every menu entry it has none for (granted to the
-- administrator role, as UprawnienieRoli.Value.sql reads a missing row), the administrator role gets every
-- menu entry back, and every user a row for every warehouse (granted to administrators).
INSERT INTO [dbo].[UprawnienieRoli] ([IDRoli], [IDMenu], [Wartosc], [DedicatedPermissions])
SELECT r.[IDRoli], m.[IDMenu], CASE WHEN r.[IDRoli] = 1 OR r.[NazwaRoli] = N'Administrator' THEN 1 ELSE 0 END, 0
FROM [dbo].[Rola] r CROSS JOIN [dbo].[Menu] m
WHERE NOT EXISTS (SELECT 1 FROM [dbo].[UprawnienieRoli] u WHERE u.[IDRoli] = r.[IDRoli] AND u.[IDMenu] = m.[IDMenu]);
UPDATE u SET [Wartosc] = 1
FROM [dbo].[UprawnienieRoli] u
JOIN [dbo].[Rola] r ON r.[IDRoli] = u.[IDRoli]
WHERE (r.[IDRoli] = 1 OR r.[NazwaRoli] = N'Administrator') AND ISNULL(u.[Wartosc], 0) = 0;
INSERT INTO [dbo].[UprawnieniaDoMagazynow] ([IDUzytkownika], [IDMagazynu], [Uprawniony])
SELECT u.[IDUzytkownika], w.[IDMagazynu], CASE WHEN r.[NazwaRoli] = N'Administrator' THEN 1 ELSE 0 END
FROM [dbo].[Uzytkownik] u CROSS JOIN [dbo].[Magazyn] w
LEFT JOIN [dbo].[Rola] r ON r.[IDRoli] = u.[IDRoli]
WHERE NOT EXISTS (SELECT 1 FROM [dbo].[UprawnieniaDoMagazynow] x WHERE x.[IDUzytkownika] = u.[IDUzytkownika] AND x.[IDMagazynu] = w.[IDMagazynu]);
UPDATE x SET [Uprawniony] = 1
FROM [dbo].[UprawnieniaDoMagazynow] x
JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = x.[IDUzytkownika]
JOIN [dbo].[Rola] r ON r.[IDRoli] = u.[IDRoli]
WHERE r.[NazwaRoli] = N'Administrator' AND ISNULL(x.[Uprawniony], 0) = 0

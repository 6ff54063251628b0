-- Users whose role has the setting permission (menu entry of class Settings) equal to @Value.
-- A role without a stored row is allowed only for the administrator role (ID 1).
SELECT u.[IDUzytkownika]
FROM [dbo].[Uzytkownik] u
WHERE EXISTS (
    SELECT 1
    FROM [dbo].[Menu] m
    LEFT JOIN [dbo].[UprawnienieRoli] ur ON ur.[IDMenu] = m.[IDMenu] AND ur.[IDRoli] = u.[IDRoli]
    WHERE m.[Klasa] = N'Settings' AND m.[Zmienna] = @Setting
      AND ISNULL(ur.[Wartosc], CASE WHEN u.[IDRoli] = 1 THEN 1 ELSE 0 END) = @Value)
ORDER BY u.[IDUzytkownika]

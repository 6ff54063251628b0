-- The role's right for the menu entry; without a stored row only the administrator role (ID 1) is allowed.
SELECT CAST(ISNULL((SELECT TOP 1 [Wartosc] FROM [dbo].[UprawnienieRoli] WHERE [IDRoli] = @IDRoli AND [IDMenu] = @IDMenu ORDER BY [IDUprawnieniaRoli]),
                   CASE WHEN @IDRoli = 1 THEN 1 ELSE 0 END) AS bit)

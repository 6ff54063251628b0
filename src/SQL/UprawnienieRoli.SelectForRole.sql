-- Menu entries the role is allowed (same default as UprawnienieRoli.Value.sql).
SELECT m.[IDMenu]
FROM [dbo].[Menu] m
LEFT JOIN [dbo].[UprawnienieRoli] ur ON ur.[IDMenu] = m.[IDMenu] AND ur.[IDRoli] = @RoleID
WHERE ISNULL(ur.[Wartosc], CASE WHEN @RoleID = 1 THEN 1 ELSE 0 END) = 1

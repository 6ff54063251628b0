-- Controls disabled for the role on the form, from the menu entries with dedicated permissions on.
SELECT DISTINCT fp.[DisabledUIControl]
FROM [dbo].[FormPermissions] fp
INNER JOIN [dbo].[Menu] m ON m.[IDMenu] = fp.[MenuID]
INNER JOIN [dbo].[UprawnienieRoli] ur ON ur.[IDMenu] = fp.[MenuID] AND ur.[IDRoli] = fp.[RoleID]
WHERE fp.[RoleID] = @RoleID AND ur.[DedicatedPermissions] = 1
  AND m.[Klasa] = @FormName AND ISNULL(m.[Warunek], N'') LIKE @Condition

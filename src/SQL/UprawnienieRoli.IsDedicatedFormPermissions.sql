-- 1 when the role has dedicated (per-control) permissions switched on for a menu entry of the form
-- whose condition matches the LIKE pattern @Condition.
SELECT CASE WHEN EXISTS (
    SELECT 1
    FROM [dbo].[UprawnienieRoli] ur
    INNER JOIN [dbo].[Menu] m ON m.[IDMenu] = ur.[IDMenu]
    WHERE ur.[IDRoli] = @RoleID AND ur.[DedicatedPermissions] = 1
      AND m.[Klasa] = @FormName AND ISNULL(m.[Warunek], N'') LIKE @Condition)
THEN 1 ELSE 0 END

INSERT INTO [dbo].[Rola] ([NazwaRoli]) VALUES (@RoleName);
SET @RoleID = CAST(SCOPE_IDENTITY() AS int);

-- The new role starts with every menu entry denied; the rights are granted in the role window.
INSERT INTO [dbo].[UprawnienieRoli] ([IDRoli], [IDMenu], [Wartosc], [DedicatedPermissions])
SELECT @RoleID, m.[IDMenu], 0, 0 FROM [dbo].[Menu] m

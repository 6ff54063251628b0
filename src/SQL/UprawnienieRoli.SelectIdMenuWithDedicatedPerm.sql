SELECT [IDMenu] FROM [dbo].[UprawnienieRoli] WHERE [IDRoli] = @RoleID AND [DedicatedPermissions] = 1

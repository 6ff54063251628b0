SELECT TOP 1 [NazwaRoli] FROM [dbo].[Rola] WHERE [IDRoli] = @RoleID

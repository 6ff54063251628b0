SELECT [DisabledUIControl] FROM [dbo].[FormPermissions] WHERE [RoleID] = @RoleID AND [MenuID] = @MenuID

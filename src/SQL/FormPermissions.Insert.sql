INSERT INTO [dbo].[FormPermissions] ([RoleID], [MenuID], [FormName], [Condition], [DisabledUIControl])
SELECT @RoleID, @MenuID, m.[Klasa], m.[Warunek], @DisabledUIControl FROM [dbo].[Menu] m WHERE m.[IDMenu] = @MenuID;

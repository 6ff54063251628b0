SELECT TOP 1 [IDUser] FROM [dbo].[Locks] WHERE [LockType] = @LockType AND [ID] = @ID

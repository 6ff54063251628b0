DELETE FROM [dbo].[Locks] WHERE [LockType] = @LockType AND [ID] = @ID AND [IDUser] = @UserID AND [ComputerName] = @ComputerName

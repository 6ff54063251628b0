UPDATE [dbo].[Locks] SET [Refreshed] = GETDATE()
WHERE [LockType] = @LockType AND [ID] = @ID AND [IDUser] = @UserID AND [ComputerName] = @ComputerName

DELETE FROM [dbo].[Locks] WHERE [IDLock] = @ID

DECLARE @Other int;
SELECT TOP 1 @Other = [IDLock] FROM [dbo].[Locks]
WHERE [LockType] = @LockType AND [ID] = @ID AND NOT ([IDUser] = @UserID AND [ComputerName] = @ComputerName);
IF @Other IS NOT NULL
BEGIN
    SELECT -@Other;
    RETURN;
END
IF EXISTS (SELECT 1 FROM [dbo].[Locks] WHERE [LockType] = @LockType AND [ID] = @ID)
    UPDATE [dbo].[Locks] SET [Refreshed] = GETDATE() WHERE [LockType] = @LockType AND [ID] = @ID;
ELSE
    INSERT INTO [dbo].[Locks] ([LockType], [ID], [IDUser], [ComputerName], [Created], [Refreshed]) VALUES (@LockType, @ID, @UserID, @ComputerName, GETDATE(), GETDATE());
SELECT TOP 1 [IDLock] FROM [dbo].[Locks] WHERE [LockType] = @LockType AND [ID] = @ID

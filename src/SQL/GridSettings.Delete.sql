DELETE FROM [dbo].[GridSettings] WHERE [userID] = @UserID

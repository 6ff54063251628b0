DELETE FROM [dbo].[Filters] WHERE [name] = @name AND [userID] = @user AND [key] = @key

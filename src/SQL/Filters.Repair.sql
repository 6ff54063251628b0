-- Moves the user's filter from the weak (generic) grid key to the strong (specific) one.
UPDATE [dbo].[Filters] SET [key] = @StrongKey
WHERE [name] = @Name AND [key] = @WeakKey AND [userID] = @UserID

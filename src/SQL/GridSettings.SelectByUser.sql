-- The user's DynamicGrid layouts.
SELECT [id], [xml] FROM [dbo].[GridSettings]
WHERE [userID] = @UserID AND ISNULL([GridType], 0) = 0 AND [xml] IS NOT NULL

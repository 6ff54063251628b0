SELECT TOP 1 [Image] FROM [dbo].[Images] WHERE [Name] = @Name ORDER BY [IDImage];

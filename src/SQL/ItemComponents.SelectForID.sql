SELECT [IDItemComponent], [IDComponent], [Amount] FROM [dbo].[ItemComponents] WHERE [IDItem] = @ID

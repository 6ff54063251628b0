SELECT COUNT(*) FROM [dbo].[ItemComponents] WHERE [IDItem] = @ID

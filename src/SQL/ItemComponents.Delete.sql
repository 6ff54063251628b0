DELETE FROM [dbo].[ItemComponents] WHERE [IDItemComponent] = @ID

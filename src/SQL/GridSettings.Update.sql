UPDATE [dbo].[GridSettings] SET [xml] = @xml WHERE [id] = @ID

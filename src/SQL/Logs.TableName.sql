SELECT TOP 1 [Table] FROM [dbo].[Logs] WHERE [IDLog] = @ID

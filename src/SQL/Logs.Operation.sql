SELECT TOP 1 [Operation] FROM [dbo].[Logs] WHERE [IDLog] = @ID

DELETE FROM [dbo].[Plugins] WHERE [IDPlugin] = @ID

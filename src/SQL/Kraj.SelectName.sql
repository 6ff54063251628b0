SELECT [Nazwa] FROM [dbo].[Kraj] WHERE [IDKraju] = @ID

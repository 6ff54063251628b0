SELECT [Kod] FROM [dbo].[Kraj] WHERE [IDKraju] = @ID

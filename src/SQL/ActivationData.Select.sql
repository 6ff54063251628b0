SELECT TOP 1 [Data] FROM [dbo].[ActivationData] WHERE [Licence] = @Licence ORDER BY [IDActivationData] DESC

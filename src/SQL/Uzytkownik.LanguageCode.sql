SELECT TOP 1 [Code] FROM [dbo].[Languages] WHERE [IDLanguage] = @LangID

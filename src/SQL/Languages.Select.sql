SELECT [IDLanguage], [Description], [Code] FROM [dbo].[Languages] ORDER BY [IDLanguage]

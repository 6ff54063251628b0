SELECT [IDCurrency], [ShortName], [Name] FROM [dbo].[Currencies] WHERE [IDCurrency] <> @ID ORDER BY [ShortName]

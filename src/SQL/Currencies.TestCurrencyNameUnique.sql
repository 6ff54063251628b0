SELECT COUNT(*) FROM [dbo].[Currencies] WHERE [Name] = @Name AND [IDCurrency] <> ISNULL(@ID, -1)

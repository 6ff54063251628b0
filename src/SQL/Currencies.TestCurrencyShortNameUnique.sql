SELECT COUNT(*) FROM [dbo].[Currencies] WHERE [ShortName] = @ShortName AND [IDCurrency] <> ISNULL(@ID, -1)

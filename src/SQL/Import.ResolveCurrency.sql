-- Currency ID for its code (e.g. EUR), NULL when unknown.
SELECT TOP 1 [IDCurrency] FROM [dbo].[Currencies] WHERE [ShortName] = @Value ORDER BY [IDCurrency]

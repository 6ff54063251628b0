SELECT TOP 1 [IDVatRate] FROM [dbo].[VatRates] WHERE [Name] = @Name ORDER BY [IDVatRate]

SELECT TOP 1 [IDVatRate] FROM [dbo].[VatRates] WHERE [IsDefault] = 1 ORDER BY [IDVatRate]

SELECT [IDVatRate], [Name] FROM [dbo].[VatRates] ORDER BY [Rate] DESC, [Name]

SELECT ISNULL([Rate], 0) FROM [dbo].[VatRates] WHERE [IDVatRate] = @ID

SELECT [IDCurrencyRate], [IDSrcCurrency], [IDDstCurrency], [Rate], [Date] FROM [dbo].[CurrencyRates] WHERE [IDCurrencyRate] = @RateID

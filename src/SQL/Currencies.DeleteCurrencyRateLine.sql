DELETE FROM [dbo].[CurrencyRates] WHERE [IDCurrencyRate] = @ID

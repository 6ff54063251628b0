SELECT TOP 1 [IDCurrencyRate] FROM [dbo].[CurrencyRates]
WHERE [IDSrcCurrency] = @SrcCurrID AND [IDDstCurrency] = @DstCurrID AND [Rate] = @Rate
ORDER BY [Date] DESC, [IDCurrencyRate] DESC

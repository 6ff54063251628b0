SELECT TOP 1 [IDCurrencyRate] FROM [dbo].[CurrencyRates]
WHERE (([IDSrcCurrency] = @SrcCurrID AND [IDDstCurrency] = @DstCurrID) OR ([IDSrcCurrency] = @DstCurrID AND [IDDstCurrency] = @SrcCurrID))
  AND CONVERT(varchar(10), [Date], 120) = CONVERT(varchar(10), @Date, 120)
ORDER BY [IDCurrencyRate] DESC

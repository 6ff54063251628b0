-- The rate between the base and the given currency entered for the day (either direction).
SELECT TOP 1 [IDCurrencyRate] FROM [dbo].[CurrencyRates]
WHERE ((([IDSrcCurrency] = @IDBaseCurr AND [IDDstCurrency] = @CurrID) OR ([IDSrcCurrency] = @CurrID AND [IDDstCurrency] = @IDBaseCurr)))
  AND CONVERT(varchar(10), [Date], 120) = CONVERT(varchar(10), @Date, 120)
ORDER BY CASE WHEN [IDSrcCurrency] = @IDBaseCurr THEN 0 ELSE 1 END, [IDCurrencyRate] DESC

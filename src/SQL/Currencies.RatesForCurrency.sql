-- Rates between the base currency and the given one, newest first, described for a combo.
SELECT r.[IDCurrencyRate],
    CONVERT(varchar(10), r.[Date], 120) + N': 1 ' + ISNULL(s.[ShortName], N'') + N' = ' + CAST(CAST(r.[Rate] AS decimal(18,4)) AS nvarchar(30)) + N' ' + ISNULL(d.[ShortName], N'') AS [Kurs]
FROM [dbo].[CurrencyRates] r
LEFT JOIN [dbo].[Currencies] s ON s.[IDCurrency] = r.[IDSrcCurrency]
LEFT JOIN [dbo].[Currencies] d ON d.[IDCurrency] = r.[IDDstCurrency]
WHERE (r.[IDSrcCurrency] = @IDBaseCurr AND r.[IDDstCurrency] = @CurrID) OR (r.[IDSrcCurrency] = @CurrID AND r.[IDDstCurrency] = @IDBaseCurr)
ORDER BY r.[Date] DESC, r.[IDCurrencyRate] DESC

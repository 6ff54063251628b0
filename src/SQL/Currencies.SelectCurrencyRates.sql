SELECT r.[IDCurrencyRate], r.[Date] AS [Data], d.[ShortName] AS [Waluta], CAST(r.[Rate] AS decimal(18,4)) AS [Kurs], s.[ShortName] AS [Waluta bazowa]
FROM [dbo].[CurrencyRates] r
LEFT JOIN [dbo].[Currencies] s ON s.[IDCurrency] = r.[IDSrcCurrency]
LEFT JOIN [dbo].[Currencies] d ON d.[IDCurrency] = r.[IDDstCurrency]
WHERE (@CurrID IS NULL OR @CurrID = 0 OR r.[IDSrcCurrency] = @CurrID OR r.[IDDstCurrency] = @CurrID)
  AND (@StartDate IS NULL OR r.[Date] >= @StartDate)

-- The highest of the listed rates present among the plain (no option) VAT rates.
SELECT TOP 1 [IDVatRate], [Rate] AS [rate] FROM [dbo].[VatRates]
WHERE [Rate] IN (@Rates) AND ISNULL([Options], 0) = 0
ORDER BY [Rate] DESC, [IDVatRate]

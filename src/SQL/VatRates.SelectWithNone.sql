-- Rates for a combo with a "none" entry first.
SELECT -1 AS [IDVatRate], CASE WHEN @Lang = N'PL' THEN N'(brak)' ELSE N'(none)' END AS [Name], CAST(1000 AS decimal(18,4)) AS [Ord]
UNION ALL
SELECT [IDVatRate], [Name], [Rate] FROM [dbo].[VatRates]
ORDER BY [Ord] DESC, [Name]

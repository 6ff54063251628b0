SELECT CAST(NULL AS int) AS [IDVatRate], N'' AS [Name], CAST(1000 AS decimal(18,4)) AS [Ord]
UNION ALL
SELECT [IDVatRate], [Name], [Rate] FROM [dbo].[VatRates]
ORDER BY [Ord] DESC, [Name]

SELECT 0 AS [IDInvoiceStatus], N'' AS [Name], 0 AS [Ord]
UNION ALL
SELECT [IDInvoiceStatus], [Name], 1 FROM [dbo].[InvoiceStatus]
ORDER BY [Ord], [Name]

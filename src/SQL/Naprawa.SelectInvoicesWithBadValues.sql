-- Invoices (of the warehouse, or all when NULL) whose stored net or gross value differs from what their
-- lines give.
SELECT i.[IDInvoice], i.[Number] AS [Numer], i.[IssuedDate] AS [Data wystawienia], k.[Nazwa] AS [Kontrahent],
    i.[NetValue] AS [Zapisana wartość netto], CAST([dbo].[InvoiceValue](i.[IDInvoice], 0) AS decimal(18,2)) AS [Wartość netto],
    i.[GrossValue] AS [Zapisana wartość brutto], CAST([dbo].[InvoiceGrossValue](i.[IDInvoice], 0) AS decimal(18,2)) AS [Wartość brutto]
FROM [dbo].[Invoices] i
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = i.[IDAccount]
WHERE (@MagID IS NULL OR i.[IDWarehouse] = @MagID)
  AND ((i.[NetValue] IS NOT NULL AND i.[NetValue] <> [dbo].[InvoiceValue](i.[IDInvoice], 0))
    OR (i.[GrossValue] IS NOT NULL AND i.[GrossValue] <> [dbo].[InvoiceGrossValue](i.[IDInvoice], 0)))

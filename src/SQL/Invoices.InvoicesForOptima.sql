-- Invoices for the Optima export: issued sales (@IsSalesRecord = 1) or purchase invoices of the warehouses in
-- the list the caller puts in place of the MagIDs token, issued between @DateFrom and @DateTo (whole days).
SELECT i.[IDInvoice], i.[IDInvoiceType], i.[Number]
FROM [dbo].[Invoices] i
WHERE i.[IDWarehouse] IN (@MagIDs) AND i.[Number] IS NOT NULL
  AND i.[IssuedDate] >= CAST(CONVERT(varchar(10), @DateFrom, 120) AS datetime)
  AND i.[IssuedDate] < DATEADD(day, 1, CAST(CONVERT(varchar(10), @DateTo, 120) AS datetime))
  AND ((@IsSalesRecord = 1 AND i.[IDInvoiceType] IN (17, 18, 22, 23)) OR (@IsSalesRecord = 0 AND i.[IDInvoiceType] IN (-17, -18)))
ORDER BY i.[IssuedDate], i.[IDInvoice]

-- Count of the invoices Invoices.InvoicesForOptima returns.
SELECT COUNT(*)
FROM [dbo].[Invoices] i
WHERE i.[IDWarehouse] IN (@MagIDs) AND i.[Number] IS NOT NULL
  AND i.[IssuedDate] >= CAST(CONVERT(varchar(10), @DateFrom, 120) AS datetime)
  AND i.[IssuedDate] < DATEADD(day, 1, CAST(CONVERT(varchar(10), @DateTo, 120) AS datetime))
  AND ((@IsSalesRecord = 1 AND i.[IDInvoiceType] IN (17, 18, 22, 23)) OR (@IsSalesRecord = 0 AND i.[IDInvoiceType] IN (-17, -18)))

-- Sales invoices for the Optima (Belbevik) export: issued invoices of the warehouses in the list the caller
-- puts in place of the MagIDs token, issued between @DateFrom and @DateTo (whole days).
SELECT i.[IDInvoice], i.[IDInvoiceType], i.[Number]
FROM [dbo].[Invoices] i
WHERE i.[IDWarehouse] IN (@MagIDs) AND i.[Number] IS NOT NULL
  AND i.[IssuedDate] >= CAST(CONVERT(varchar(10), @DateFrom, 120) AS datetime)
  AND i.[IssuedDate] < DATEADD(day, 1, CAST(CONVERT(varchar(10), @DateTo, 120) AS datetime))
  AND i.[IDInvoiceType] IN (17, 18, 22, 23)
ORDER BY i.[IssuedDate], i.[IDInvoice]

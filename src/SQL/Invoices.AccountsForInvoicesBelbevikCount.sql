-- Count of the contractors Invoices.AccountsForInvoicesBelbevik returns.
SELECT COUNT(*)
FROM [dbo].[Kontrahent] k
WHERE EXISTS (SELECT 1 FROM [dbo].[Invoices] i
WHERE i.[IDWarehouse] IN (@MagIDs) AND i.[Number] IS NOT NULL
  AND i.[IssuedDate] >= CAST(CONVERT(varchar(10), @DateFrom, 120) AS datetime)
  AND i.[IssuedDate] < DATEADD(day, 1, CAST(CONVERT(varchar(10), @DateTo, 120) AS datetime))
  AND i.[IDInvoiceType] IN (17, 18, 22, 23)
  AND i.[IDAccount] = k.[IDKontrahenta])

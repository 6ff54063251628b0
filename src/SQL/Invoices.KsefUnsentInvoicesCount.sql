-- Sales invoices of the period not yet accepted by KSeF.
SELECT COUNT(*) FROM [dbo].[Invoices]
WHERE [IDInvoiceType] IN (17, 18, 22, 23) AND [InvoiceDate] >= @DateFrom AND [InvoiceDate] <= @DateTo
  AND ISNULL([KsefStatus], 0) & 3 NOT IN (1, 3) AND [KsefNumber] IS NULL

-- Issued sales (@SalesRecord = 1) or purchase invoices of the warehouses @MagIDs (replaced in the text) issued
-- between @DateMin and @DateMax, of the company @CompanyID (NULL = any); @OmitInvWithReceipts skips invoices
-- issued to receipts. The caller swaps "SELECT IDInvoice" for a count and appends ORDER BY [IssuedDate].
SELECT IDInvoice FROM [dbo].[Invoices]
WHERE [IDWarehouse] IN (@MagIDs) AND [Number] IS NOT NULL
  AND [IssuedDate] >= CAST(CONVERT(varchar(10), @DateMin, 120) AS datetime)
  AND [IssuedDate] < DATEADD(day, 1, CAST(CONVERT(varchar(10), @DateMax, 120) AS datetime))
  AND ((@SalesRecord = 1 AND [IDInvoiceType] IN (17, 18, 22, 23)) OR (@SalesRecord = 0 AND [IDInvoiceType] IN (-17, -18)))
  AND (@CompanyID IS NULL OR [IDCompany] = @CompanyID)
  AND (@OmitInvWithReceipts = 0 OR NOT EXISTS (SELECT 1 FROM [dbo].[DocumentRelations] r
        WHERE (r.[ID1] = [Invoices].[IDInvoice] AND r.[IDType1] = [Invoices].[IDInvoiceType] AND r.[IDType2] IN (19, 31))
           OR (r.[ID2] = [Invoices].[IDInvoice] AND r.[IDType2] = [Invoices].[IDInvoiceType] AND r.[IDType1] IN (19, 31))))

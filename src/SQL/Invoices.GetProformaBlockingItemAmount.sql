-- Quantity of the item on pro forma invoices still blocking stock (not yet turned into an invoice).
SELECT CAST(ISNULL(SUM(l.[Quantity]), 0) AS decimal(18,4))
FROM [dbo].[InvoiceLines] l JOIN [dbo].[Invoices] i ON i.[IDInvoice] = l.[IDInvoice]
WHERE i.[IDInvoiceType] = 20 AND l.[IDItem] = @ItemID AND l.[IDInvoiceLine] <> ISNULL(@ExcludeID, -1)
  AND NOT EXISTS (SELECT 1 FROM [dbo].[DocumentRelations] r WHERE (r.[ID1] = i.[IDInvoice] AND r.[IDType1] = 20 AND r.[IDType2] IN (17, 19, 22, 23))
                                                           OR (r.[ID2] = i.[IDInvoice] AND r.[IDType2] = 20 AND r.[IDType1] IN (17, 19, 22, 23)))

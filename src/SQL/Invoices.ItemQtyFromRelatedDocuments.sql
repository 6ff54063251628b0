-- Quantity of the item on the invoices of type @RelatedDocType related to the document, other than @ExclDocID.
SELECT CAST(ISNULL(SUM(l.[Quantity]), 0) AS decimal(18,4))
FROM [dbo].[InvoiceLines] l JOIN [dbo].[Invoices] i ON i.[IDInvoice] = l.[IDInvoice]
WHERE l.[IDItem] = @ItemID AND i.[IDInvoiceType] = @RelatedDocType AND i.[IDInvoice] <> ISNULL(@ExclDocID, -1)
  AND EXISTS (SELECT 1 FROM [dbo].[DocumentRelations] r
              WHERE (r.[ID1] = @DocID AND r.[IDType1] = @DocType AND r.[ID2] = i.[IDInvoice] AND r.[IDType2] = i.[IDInvoiceType])
                 OR (r.[ID2] = @DocID AND r.[IDType2] = @DocType AND r.[ID1] = i.[IDInvoice] AND r.[IDType1] = i.[IDInvoiceType]))

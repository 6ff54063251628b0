-- Sum of the advances (gross) of the advance sequence the invoice belongs to, less @IgnoreInvoiceID;
-- with @OnlyBefore only those entered before the invoice.
DECLARE @adv int;
SELECT @adv = [AdvanceID] FROM [dbo].[Invoices] WHERE [IDInvoice] = @InvoiceID;
SELECT CAST(ISNULL(SUM(ISNULL(i.[Advance], [dbo].[InvoiceGrossValue](i.[IDInvoice], 0))), 0) AS decimal(18,4))
FROM [dbo].[Invoices] i
WHERE i.[AdvanceID] = @adv AND i.[IDInvoiceType] = 22 AND i.[IDInvoice] <> ISNULL(@IgnoreInvoiceID, -1)
  AND (ISNULL(@OnlyBefore, 0) = 0 OR i.[IDInvoice] < @InvoiceID)

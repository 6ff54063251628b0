-- VAT of the invoice; with @Diff = 1 a correction gives the difference to the invoice it corrects.
DECLARE @src int = NULL;
IF @Diff = 1 AND EXISTS (SELECT 1 FROM [dbo].[Invoices] WHERE [IDInvoice] = @InvoiceID AND [IDInvoiceType] IN (18, 31, -18))
    SELECT TOP 1 @src = [IDInvoice] FROM [dbo].[Invoices] WHERE [IDCorrection] = @InvoiceID AND [IDInvoice] <> @InvoiceID;
SELECT CAST([dbo].[InvoiceVatValue](@InvoiceID, @ForceBaseCurrency) - CASE WHEN @src IS NULL THEN 0 ELSE [dbo].[InvoiceVatValue](@src, @ForceBaseCurrency) END AS decimal(18,4))

DECLARE @src int = NULL;
IF @Diff = 1 AND EXISTS (SELECT 1 FROM [dbo].[Invoices] WHERE [IDInvoice] = @InvoiceID AND [IDInvoiceType] IN (18, 31, -18))
    SELECT TOP 1 @src = [IDInvoice] FROM [dbo].[Invoices] WHERE [IDCorrection] = @InvoiceID AND [IDInvoice] <> @InvoiceID;
SELECT CAST([dbo].[InvoiceValue](@InvoiceID, @ForceBaseCurrency) - CASE WHEN @src IS NULL THEN 0 ELSE [dbo].[InvoiceValue](@src, @ForceBaseCurrency) END AS decimal(18,4))

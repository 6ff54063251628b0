-- Gross value. @Diff: 0 the invoice's own value, 1 for a correction the difference to the corrected invoice,
-- 2 for an advance invoice what is left after the earlier advance invoices of its sequence.
DECLARE @src int = NULL, @type int, @adv int, @prev decimal(18,4) = 0;
SELECT @type = [IDInvoiceType], @adv = [AdvanceID] FROM [dbo].[Invoices] WHERE [IDInvoice] = @InvoiceID;
IF @Diff >= 1 AND @type IN (18, 31, -18)
    SELECT TOP 1 @src = [IDInvoice] FROM [dbo].[Invoices] WHERE [IDCorrection] = @InvoiceID AND [IDInvoice] <> @InvoiceID;
IF @Diff = 2 AND @type IN (22, 23) AND @adv IS NOT NULL
    SELECT @prev = ISNULL(SUM([dbo].[InvoiceGrossValue](p.[IDInvoice], @ForceBaseCurrency)), 0)
    FROM [dbo].[Invoices] p WHERE p.[AdvanceID] = @adv AND p.[IDInvoice] < @InvoiceID AND p.[IDInvoiceType] IN (22, 23);
SELECT CAST([dbo].[InvoiceGrossValue](@InvoiceID, @ForceBaseCurrency) - CASE WHEN @src IS NULL THEN 0 ELSE [dbo].[InvoiceGrossValue](@src, @ForceBaseCurrency) END - @prev AS decimal(18,4))

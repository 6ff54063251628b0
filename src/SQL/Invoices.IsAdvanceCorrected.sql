IF EXISTS (SELECT 1 FROM [dbo].[Invoices] WHERE [AdvanceID] = @AdvanceID AND [IDInvoiceType] IN (22, 23) AND [IDCorrection] IS NOT NULL)
    SELECT 1
ELSE
    SELECT 0

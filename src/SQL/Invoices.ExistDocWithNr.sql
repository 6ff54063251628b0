IF EXISTS (SELECT 1 FROM [dbo].[Invoices] WHERE [Number] = @Nr AND [IDInvoice] <> @DocID)
    SELECT 1
ELSE
    SELECT 0

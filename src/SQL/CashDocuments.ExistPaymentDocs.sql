IF EXISTS (SELECT 1 FROM [dbo].[PaymentRelations] WHERE [IDInvoice] = @ID)
    OR EXISTS (SELECT 1 FROM [dbo].[CashDocuments] WHERE [IDInvoice] = @ID)
    SELECT 1
ELSE
    SELECT 0

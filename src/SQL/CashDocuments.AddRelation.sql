IF EXISTS (SELECT 1 FROM [dbo].[PaymentRelations] WHERE [IDCashDocument] = @PmtDocID AND [IDInvoice] = @InvoiceID)
    UPDATE [dbo].[PaymentRelations] SET [Amount] = @Amount WHERE [IDCashDocument] = @PmtDocID AND [IDInvoice] = @InvoiceID;
ELSE
    INSERT INTO [dbo].[PaymentRelations] ([IDCashDocument], [IDInvoice], [Amount]) VALUES (@PmtDocID, @InvoiceID, @Amount);
UPDATE [dbo].[CashDocuments] SET [IDInvoice] = @InvoiceID WHERE [IDCashDocument] = @PmtDocID AND [IDInvoice] IS NULL

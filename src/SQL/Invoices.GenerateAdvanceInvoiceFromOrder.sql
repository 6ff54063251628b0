-- A new advance invoice (the start of its own advance sequence) from a customer order. State 2: the number is taken.
EXEC [dbo].[GenerateInvoiceFromOrder] @OrderID, @UserID, @InvoiceType, @InvoiceNumber, @InvoiceAlgorithm, @UseCurrencies, NULL, @DocumentID OUTPUT;
UPDATE [dbo].[Invoices] SET [AdvanceID] = [IDInvoice] WHERE [IDInvoice] = @DocumentID AND [IDInvoiceType] = @InvoiceType

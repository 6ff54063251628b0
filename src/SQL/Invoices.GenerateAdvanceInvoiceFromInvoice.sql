-- A new advance invoice (the start of its own advance sequence) from an invoice (e.g. a pro forma). State 2: the number is taken.
EXEC [dbo].[GenerateInvoiceFromInvoice] @SrcInvoiceID, @Number, @WarehouseID, @UserID, @DstInvoiceType, @DocumentID OUTPUT;
UPDATE [dbo].[Invoices] SET [AdvanceID] = [IDInvoice] WHERE [IDInvoice] = @DocumentID AND [IDInvoiceType] = @DstInvoiceType

-- Replaces the listed lines with one line of the summed quantity; returns the new line's ID.
DECLARE @NewID int;
INSERT INTO [dbo].[InvoiceLines] ([IDInvoice], [IDItem], [ItemName], [Quantity], [PriceNet], [PriceGross], [IDVat], [ForeignCurrencyPriceNet], [ForeignCurrencyPriceGross],
    [Remarks], [IDUser], [Discount], [Created], [Modified])
VALUES (@InvoiceID, @ItemID, (SELECT TOP 1 [ItemName] FROM [dbo].[InvoiceLines] WHERE [IDInvoiceLine] IN (@IDS) ORDER BY [IDInvoiceLine]),
    @Qty, @PriceNet, @PriceGross, @VatID, @FCPriceNet, @FCPriceGross, @Remarks, @UserID, 0, GETDATE(), GETDATE());
SET @NewID = CAST(SCOPE_IDENTITY() AS int);
DELETE FROM [dbo].[InvoiceLines] WHERE [IDInvoice] = @InvoiceID AND [IDInvoiceLine] IN (@IDS);
SELECT @NewID

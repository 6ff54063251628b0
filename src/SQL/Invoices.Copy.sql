-- Replaces the lines of @DstDocID with copies of the lines of @SrcDocID.
DELETE FROM [dbo].[InvoiceLines] WHERE [IDInvoice] = @DstDocID;
INSERT INTO [dbo].[InvoiceLines] ([IDInvoice], [IDItem], [ItemName], [Quantity], [PriceNet], [PriceGross], [IDVat], [ForeignCurrencyPriceNet], [ForeignCurrencyPriceGross],
    [Remarks], [IDUser], [Discount], [IDDiscount], [Created], [Modified])
SELECT @DstDocID, [IDItem], [ItemName], [Quantity], [PriceNet], [PriceGross], [IDVat], [ForeignCurrencyPriceNet], [ForeignCurrencyPriceGross],
    [Remarks], @UserID, [Discount], [IDDiscount], GETDATE(), GETDATE()
FROM [dbo].[InvoiceLines] WHERE [IDInvoice] = @SrcDocID ORDER BY [IDInvoiceLine]

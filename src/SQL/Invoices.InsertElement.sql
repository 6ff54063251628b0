INSERT INTO [dbo].[InvoiceLines] ([IDInvoice], [IDItem], [ItemName], [Quantity], [PriceNet], [PriceGross], [IDVat], [ForeignCurrencyPriceNet], [ForeignCurrencyPriceGross],
    [Remarks], [IDUser], [Discount], [IDDiscount], [Created], [Modified])
VALUES (@IDInvoice, @IDItem, (SELECT [Nazwa] FROM [dbo].[Towar] WHERE [IDTowaru] = @IDItem), @Quantity, @PriceNet, @PriceGross, @IDVat, @ForeignCurrencyPriceNet, @ForeignCurrencyPriceGross,
    @Remarks, @IDUser, @Discount, @DiscountID, GETDATE(), GETDATE());
SELECT CAST(SCOPE_IDENTITY() AS int)

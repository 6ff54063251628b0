INSERT INTO [dbo].[OrderLines] ([IDOrder], [IDItem], [Quantity], [PriceNet], [PriceGross], [ForeignCurrencyPriceNet],
    [ForeignCurrencyPriceGross], [IDVat], [Remarks], [IDUser], [IDDiscount], [Discount], [InitialQuantity], [DisplayIndex], [Created], [Modified])
VALUES (@IDOrder, @IDItem, @Quantity, @PriceNet, @PriceGross, @ForeignCurrencyPriceNet,
    @ForeignCurrencyPriceGross, @IDVat, @Remarks, @IDUser, @DiscountID, @Discount, @Quantity,
    (SELECT ISNULL(MAX([DisplayIndex]), 0) + 1 FROM [dbo].[OrderLines] WHERE [IDOrder] = @IDOrder), GETDATE(), GETDATE());
SELECT CAST(SCOPE_IDENTITY() AS int);

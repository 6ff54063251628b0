INSERT INTO [dbo].[OrderLines] ([IDOrder], [IDItem], [IDVat], [IDUser], [Quantity], [PriceNet], [PriceGross], [Remarks],
    [ForeignCurrencyPriceNet], [ForeignCurrencyPriceGross], [DisplayIndex], [InitialQuantity], [Created], [Discount], [IDDiscount], [Modified])
SELECT @DstDocID, [IDItem], [IDVat], @UserID, [Quantity], [PriceNet], [PriceGross], [Remarks],
    [ForeignCurrencyPriceNet], [ForeignCurrencyPriceGross], [DisplayIndex], [Quantity], GETDATE(), [Discount], [IDDiscount], GETDATE()
FROM [dbo].[OrderLines] WHERE [IDOrder] = @SrcDocID
ORDER BY [DisplayIndex], [IDOrderLine]

INSERT INTO [dbo].[OrderLines] ([IDOrder], [IDItem], [IDVat], [IDUser], [Quantity], [PriceNet], [PriceGross], [Remarks],
    [ForeignCurrencyPriceNet], [ForeignCurrencyPriceGross], [DisplayIndex], [InitialQuantity], [Created], [Discount], [IDDiscount], [Modified])
SELECT [IDOrder], [IDItem], [IDVat], [IDUser], @Amount, [PriceNet], [PriceGross], [Remarks],
    [ForeignCurrencyPriceNet], [ForeignCurrencyPriceGross],
    (SELECT ISNULL(MAX(x.[DisplayIndex]), 0) + 1 FROM [dbo].[OrderLines] x WHERE x.[IDOrder] = l.[IDOrder]),
    @Amount, GETDATE(), [Discount], [IDDiscount], GETDATE()
FROM [dbo].[OrderLines] l WHERE l.[IDOrderLine] = @SrcElementID

-- Value of @Ilosc units taken from the item's deliveries on stock in its warehouse at @DataMax in the valuation method's
-- order (dbo.ItemStockValueForQty); the units over the stock at the item's average purchase price.
SELECT [dbo].[ItemStockValueForQty](@IDTowaru, (SELECT [IDMagazynu] FROM [dbo].[Towar] WHERE [IDTowaru] = @IDTowaru), @DataMax, ISNULL(@Ilosc, 0),
    [dbo].[ItemAvgPurchasePrice](@IDTowaru, @DataMax))

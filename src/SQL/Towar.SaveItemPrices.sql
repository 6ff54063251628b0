IF EXISTS (SELECT 1 FROM [dbo].[ItemPrices] WHERE [IDItem] = @ItemID AND [IDCurrency] = @CurrID)
    UPDATE [dbo].[ItemPrices] SET [PurchasePrice] = @PurchasePrice, [SellPrice] = @SellPrice WHERE [IDItem] = @ItemID AND [IDCurrency] = @CurrID;
ELSE
    INSERT INTO [dbo].[ItemPrices] ([IDItem], [IDCurrency], [PurchasePrice], [SellPrice]) VALUES (@ItemID, @CurrID, @PurchasePrice, @SellPrice);

UPDATE [dbo].[Discounts]
SET [Name] = @Name, [AllAccounts] = @AllAccounts, [AllItems] = @AllItems, [StartDate] = @StartDate, [EndDate] = @EndDate,
    [DiscountValueType] = @DiscountValueType, [DiscountValue] = @DiscountValue, [IDUser] = @IDUser
WHERE [IDDiscount] = @IDDiscount;

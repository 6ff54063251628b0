-- The account's default discount: a percent discount on all items for this account only.
DECLARE @DiscID int;
SELECT @DiscID = d.[IDDiscount] FROM [dbo].[Kontrahent] k JOIN [dbo].[Discounts] d ON d.[IDDiscount] = k.[IDDiscount]
WHERE k.[IDKontrahenta] = @AccountID;
IF @DiscID IS NULL
BEGIN
    INSERT INTO [dbo].[Discounts] ([Name], [AllAccounts], [AllItems], [DiscountValue], [DiscountValueType])
    VALUES (@Name, 0, 1, @Value, 0);
    SET @DiscID = CAST(SCOPE_IDENTITY() AS int);
    INSERT INTO [dbo].[DiscountAccounts] ([IDDiscount], [IDAccount]) VALUES (@DiscID, @AccountID);
    UPDATE [dbo].[Kontrahent] SET [IDDiscount] = @DiscID WHERE [IDKontrahenta] = @AccountID;
END
ELSE
    UPDATE [dbo].[Discounts] SET [DiscountValue] = @Value WHERE [IDDiscount] = @DiscID;

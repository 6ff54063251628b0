-- Discounts in force on @Date for the item and the account (its own list, all accounts, or the
-- account's default discount).
SELECT d.* FROM [dbo].[Discounts] d
WHERE (d.[StartDate] IS NULL OR d.[StartDate] <= @Date)
  AND (d.[EndDate] IS NULL OR d.[EndDate] >= CAST(CONVERT(date, @Date) AS datetime))
  AND (ISNULL(d.[AllItems], 0) = 1 OR EXISTS (SELECT 1 FROM [dbo].[DiscountItems] di WHERE di.[IDDiscount] = d.[IDDiscount] AND di.[IDItem] = @ItemID))
  AND (ISNULL(d.[AllAccounts], 0) = 1
       OR EXISTS (SELECT 1 FROM [dbo].[DiscountAccounts] da WHERE da.[IDDiscount] = d.[IDDiscount] AND da.[IDAccount] = @AccountID)
       OR EXISTS (SELECT 1 FROM [dbo].[Kontrahent] k WHERE k.[IDKontrahenta] = @AccountID AND k.[IDDiscount] = d.[IDDiscount]))
ORDER BY d.[IDDiscount]

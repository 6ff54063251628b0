INSERT INTO [dbo].[Discounts] ([Name], [AllAccounts], [AllItems], [DiscountValue], [DiscountValueType], [IDUser])
VALUES (N'', 1, 1, 0, 0, @IDUser);
SELECT CAST(SCOPE_IDENTITY() AS int);

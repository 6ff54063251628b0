SELECT TOP 1 [IDDiscount] FROM [dbo].[Discounts] WHERE [Name] = @Name ORDER BY [IDDiscount];

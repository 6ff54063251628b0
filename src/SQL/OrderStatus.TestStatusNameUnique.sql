SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[OrderStatus] WHERE [Name] = @Name AND [IDOrderStatus] <> @ID) THEN 0 ELSE 1 END

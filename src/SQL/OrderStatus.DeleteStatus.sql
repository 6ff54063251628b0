UPDATE [dbo].[Orders] SET [IDOrderStatus] = NULL WHERE [IDOrderStatus] = @ID;
DELETE FROM [dbo].[OrderStatus] WHERE [IDOrderStatus] = @ID;

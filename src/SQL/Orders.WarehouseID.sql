SELECT [IDWarehouse] FROM [dbo].[Orders] WHERE [IDOrder] = @IDOrder

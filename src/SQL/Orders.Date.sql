SELECT [Date] FROM [dbo].[Orders] WHERE [IDOrder] = @IDOrder

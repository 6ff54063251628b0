SELECT COUNT(*) FROM [dbo].[OrderLines] WHERE [IDOrder] = @IDOrder AND [IDItem] = @IDItem

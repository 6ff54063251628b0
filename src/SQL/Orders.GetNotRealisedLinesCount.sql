SELECT COUNT(*) FROM [dbo].[OrderLines]
WHERE [IDOrder] = @ID AND [IDItem] IS NOT NULL AND [dbo].[OrderLineToBeRealised]([IDOrderLine]) > 0

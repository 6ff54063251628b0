SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[OrderLines] WHERE [IDOrder] = @OrderID AND [IDItem] IS NOT NULL)
    AND NOT EXISTS (SELECT 1 FROM [dbo].[OrderLines] WHERE [IDOrder] = @OrderID AND [IDItem] IS NOT NULL
        AND [dbo].[OrderLineToBeRealised]([IDOrderLine]) > 0) THEN 1 ELSE 0 END

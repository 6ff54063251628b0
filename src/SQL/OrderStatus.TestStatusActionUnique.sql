SELECT ISNULL((SELECT TOP 1 [Name] FROM [dbo].[OrderStatus]
    WHERE [IDOrderStatus] <> @ID AND (ISNULL([SetUpAction], 0) & @Action) <> 0 ORDER BY [IDOrderStatus]), N'')

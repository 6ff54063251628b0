SELECT TOP 1 [IDOrderStatus] FROM [dbo].[OrderStatus]
WHERE ([SetUpAction] & @Action) <> 0
  AND ((@DocType = 14 AND ISNULL([UseOnZD], 0) = 1) OR (@DocType = 15 AND ISNULL([UseOnZO], 0) = 1) OR (@DocType = 16 AND ISNULL([UseOnOF], 0) = 1))
ORDER BY [IDOrderStatus]

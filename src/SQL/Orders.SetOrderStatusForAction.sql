DECLARE @Type int, @StatusID int;
SELECT @Type = [IDOrderType] FROM [dbo].[Orders] WHERE [IDOrder] = @IDOrder;
SELECT TOP 1 @StatusID = [IDOrderStatus] FROM [dbo].[OrderStatus]
WHERE ([SetUpAction] & @Action) <> 0
  AND ((@Type = 14 AND ISNULL([UseOnZD], 0) = 1) OR (@Type = 15 AND ISNULL([UseOnZO], 0) = 1) OR (@Type = 16 AND ISNULL([UseOnOF], 0) = 1))
ORDER BY [IDOrderStatus];
IF @StatusID IS NOT NULL
    UPDATE [dbo].[Orders] SET [IDOrderStatus] = @StatusID WHERE [IDOrder] = @IDOrder;

DECLARE @OrderID int, @Idx int, @NextID int, @NextIdx int;
SELECT @OrderID = [IDOrder], @Idx = ISNULL([DisplayIndex], 0) FROM [dbo].[OrderLines] WHERE [IDOrderLine] = @ID;
SELECT TOP 1 @NextID = [IDOrderLine], @NextIdx = ISNULL([DisplayIndex], 0) FROM [dbo].[OrderLines]
WHERE [IDOrder] = @OrderID AND [IDOrderLine] <> @ID AND (ISNULL([DisplayIndex], 0) > @Idx OR (ISNULL([DisplayIndex], 0) = @Idx AND [IDOrderLine] > @ID))
ORDER BY ISNULL([DisplayIndex], 0), [IDOrderLine];
IF @NextID IS NOT NULL
BEGIN
    IF @NextIdx = @Idx SET @NextIdx = @Idx + 1;
    UPDATE [dbo].[OrderLines] SET [DisplayIndex] = @Idx WHERE [IDOrderLine] = @NextID;
    UPDATE [dbo].[OrderLines] SET [DisplayIndex] = @NextIdx WHERE [IDOrderLine] = @ID;
END

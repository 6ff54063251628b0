DECLARE @OrderID int, @Idx int, @PrevID int, @PrevIdx int;
SELECT @OrderID = [IDOrder], @Idx = ISNULL([DisplayIndex], 0) FROM [dbo].[OrderLines] WHERE [IDOrderLine] = @ID;
SELECT TOP 1 @PrevID = [IDOrderLine], @PrevIdx = ISNULL([DisplayIndex], 0) FROM [dbo].[OrderLines]
WHERE [IDOrder] = @OrderID AND [IDOrderLine] <> @ID AND (ISNULL([DisplayIndex], 0) < @Idx OR (ISNULL([DisplayIndex], 0) = @Idx AND [IDOrderLine] < @ID))
ORDER BY ISNULL([DisplayIndex], 0) DESC, [IDOrderLine] DESC;
IF @PrevID IS NOT NULL
BEGIN
    IF @PrevIdx = @Idx SET @Idx = @Idx + 1;
    UPDATE [dbo].[OrderLines] SET [DisplayIndex] = @Idx WHERE [IDOrderLine] = @PrevID;
    UPDATE [dbo].[OrderLines] SET [DisplayIndex] = @PrevIdx WHERE [IDOrderLine] = @ID;
END

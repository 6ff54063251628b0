DECLARE @OrderID int, @Idx int;
SELECT @OrderID = [IDOrder], @Idx = ISNULL([DisplayIndex], 0) FROM [dbo].[OrderLines] WHERE [IDOrderLine] = @UpperElementID;
UPDATE [dbo].[OrderLines] SET [DisplayIndex] = [DisplayIndex] + 1 WHERE [IDOrder] = @OrderID AND [DisplayIndex] > @Idx;
INSERT INTO [dbo].[OrderLines] ([IDOrder], [Remarks], [DisplayIndex], [Created], [Modified])
VALUES (@OrderID, @Text, @Idx + 1, GETDATE(), GETDATE());

DECLARE @Type int;
SELECT @Type = [IDOrderType] FROM [dbo].[Orders] WHERE [IDOrder] = @IDOrder;
UPDATE [dbo].[ElementRuchuMagazynowego] SET [IDOrderLine] = NULL
    WHERE [IDOrderLine] IN (SELECT [IDOrderLine] FROM [dbo].[OrderLines] WHERE [IDOrder] = @IDOrder);
UPDATE [dbo].[InvoiceLines] SET [IDOrderLine] = NULL
    WHERE [IDOrderLine] IN (SELECT [IDOrderLine] FROM [dbo].[OrderLines] WHERE [IDOrder] = @IDOrder);
UPDATE [dbo].[ReservationLines] SET [IDOrderLine] = NULL
    WHERE [IDOrderLine] IN (SELECT [IDOrderLine] FROM [dbo].[OrderLines] WHERE [IDOrder] = @IDOrder);
DELETE FROM [dbo].[DocumentRelations] WHERE ([ID1] = @IDOrder AND [IDType1] = @Type) OR ([ID2] = @IDOrder AND [IDType2] = @Type);
DELETE FROM [dbo].[OrderLines] WHERE [IDOrder] = @IDOrder;
DELETE FROM [dbo].[Orders] WHERE [IDOrder] = @IDOrder;

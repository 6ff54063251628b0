UPDATE [dbo].[ElementRuchuMagazynowego] SET [IDOrderLine] = NULL WHERE [IDOrderLine] = @IDOrderLine;
UPDATE [dbo].[InvoiceLines] SET [IDOrderLine] = NULL WHERE [IDOrderLine] = @IDOrderLine;
UPDATE [dbo].[ReservationLines] SET [IDOrderLine] = NULL WHERE [IDOrderLine] = @IDOrderLine;
DELETE FROM [dbo].[OrderLines] WHERE [IDOrderLine] = @IDOrderLine;

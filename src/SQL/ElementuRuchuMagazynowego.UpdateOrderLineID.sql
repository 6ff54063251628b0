UPDATE [dbo].[ElementRuchuMagazynowego] SET [IDOrderLine] = @OrderLineID WHERE [IDElementuRuchuMagazynowego] = @IDElementu

UPDATE [dbo].[ElementRuchuMagazynowego] SET [IDWarehouseLocation] = @IDWarehouseLocation, [Zmodyfikowano] = GETDATE() WHERE [IDElementuRuchuMagazynowego] = @IDElementu

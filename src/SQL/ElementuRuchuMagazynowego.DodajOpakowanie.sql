UPDATE [dbo].[ElementRuchuMagazynowego] SET [IDRodzic] = @IDRodzic WHERE [IDElementuRuchuMagazynowego] = @IDElementuRuchuMagazynowego

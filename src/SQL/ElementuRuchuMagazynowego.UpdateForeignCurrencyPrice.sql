UPDATE [dbo].[ElementRuchuMagazynowego] SET [CurrencyPrice] = @Price, [Zmodyfikowano] = GETDATE() WHERE [IDElementuRuchuMagazynowego] = @IDElementu

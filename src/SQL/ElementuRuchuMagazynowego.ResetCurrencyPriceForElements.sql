UPDATE [dbo].[ElementRuchuMagazynowego] SET [CurrencyPrice] = NULL WHERE [IDRuchuMagazynowego] = @DocID

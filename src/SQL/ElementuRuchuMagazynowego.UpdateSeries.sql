UPDATE [dbo].[ElementRuchuMagazynowego] SET [NumerSerii] = @Series, [Zmodyfikowano] = GETDATE() WHERE [IDElementuRuchuMagazynowego] = @IDElementu

UPDATE [dbo].[ElementRuchuMagazynowego] SET [CenaJednostkowa] = @Price, [Zmodyfikowano] = GETDATE() WHERE [IDElementuRuchuMagazynowego] = @IDElementu

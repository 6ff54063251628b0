SELECT [IDElementuRuchuMagazynowego] FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDRuchuMagazynowego] = @DocID ORDER BY [IDElementuRuchuMagazynowego]

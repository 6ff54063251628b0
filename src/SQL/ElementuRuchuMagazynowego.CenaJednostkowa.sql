SELECT ISNULL([CenaJednostkowa], 0) FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDElementuRuchuMagazynowego] = @ElementID

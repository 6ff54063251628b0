SELECT ISNULL((SELECT TOP 1 e.[CenaJednostkowa]
               FROM [dbo].[ElementRuchuMagazynowego] e JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
               WHERE m.[IDRodzajuRuchuMagazynowego] = 12 AND m.[Operator] = 1 AND e.[IDTowaru] = @ArticleID
               ORDER BY m.[Data] DESC, e.[IDElementuRuchuMagazynowego] DESC), 0)

SELECT ISNULL((SELECT TOP 1 e.[CenaJednostkowa]
               FROM [dbo].[ElementRuchuMagazynowego] e JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
               WHERE e.[IDTowaru] = @ItemID AND m.[IDRodzajuRuchuMagazynowego] = @DocType AND m.[Data] <= @DocDate
               ORDER BY m.[Data] DESC, e.[IDElementuRuchuMagazynowego] DESC), 0)

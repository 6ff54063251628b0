SELECT CAST(ISNULL((SELECT TOP 1 e.[CenaJednostkowa] FROM [dbo].[ElementRuchuMagazynowego] e
                    JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
                    WHERE e.[IDTowaru] = @IDTowaru AND m.[IDRodzajuRuchuMagazynowego] IN (1, 11, 12) AND m.[Data] <= @DataMax AND e.[Ilosc] > 0
                    ORDER BY m.[Data] DESC, e.[IDElementuRuchuMagazynowego] DESC), 0) AS decimal(18,4))

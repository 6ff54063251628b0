SELECT CASE WHEN ISNULL((SELECT SUM(CASE WHEN m.[IDRodzajuRuchuMagazynowego] = 25 THEN 1 ELSE -1 END)
                         FROM [dbo].[SerialNumbers] s
                         JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = s.[IDElementuRuchuMagazynowego]
                         JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
                         WHERE s.[Number] = @SN AND e.[IDTowaru] = @ItemID AND m.[IDRodzajuRuchuMagazynowego] IN (25, 26)), 0) > 0 THEN 1 ELSE 0 END

SELECT TOP 1 m.[IDRuchuMagazynowego]
FROM [dbo].[SerialNumbers] s
JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = s.[IDElementuRuchuMagazynowego]
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
WHERE s.[Number] = @SN AND e.[IDTowaru] = @ItemID AND m.[IDRodzajuRuchuMagazynowego] = 25
ORDER BY m.[Data] DESC, m.[IDRuchuMagazynowego] DESC

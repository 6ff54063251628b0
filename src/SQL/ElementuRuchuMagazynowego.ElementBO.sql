SELECT TOP 1 e.[IDElementuRuchuMagazynowego]
FROM [dbo].[ElementRuchuMagazynowego] e JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
WHERE m.[IDRodzajuRuchuMagazynowego] = 12 AND e.[IDTowaru] = @ItemID AND m.[IDMagazynu] = @IDMagazynu
ORDER BY m.[Operator] DESC, m.[Data], e.[IDElementuRuchuMagazynowego]

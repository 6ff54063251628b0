SELECT COUNT(*) FROM [dbo].[ElementRuchuMagazynowego] e JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
WHERE e.[IDTowaru] = @ItemID AND m.[Data] > @DocDate AND m.[Operator] <> 0 AND m.[IDRuchuMagazynowego] <> ISNULL(@CorrectionID, -1)

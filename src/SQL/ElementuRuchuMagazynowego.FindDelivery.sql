SELECT TOP 1 e.[IDElementuRuchuMagazynowego]
FROM [dbo].[ElementRuchuMagazynowego] e JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
WHERE e.[IDTowaru] = @ItemID AND m.[NrDokumentu] = @Nr AND m.[IDRodzajuRuchuMagazynowego] = @Type AND CAST(m.[Data] AS date) = CAST(@Date AS date)
ORDER BY e.[IDElementuRuchuMagazynowego]

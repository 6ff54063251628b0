SELECT m.[IDRuchuMagazynowego], m.[IDRodzajuRuchuMagazynowego], m.[NrDokumentu], m.[Data], m.[Operator], m.[Zmodyfikowano]
FROM [dbo].[RuchMagazynowy] m
WHERE m.[IDMagazynu] = @MagID

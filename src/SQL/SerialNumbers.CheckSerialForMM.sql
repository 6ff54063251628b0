SELECT TOP 1 m.[NrDokumentu]
FROM [dbo].[SNStock](@MMdate) s
JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = s.[IDElementuPZ]
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
WHERE s.[Number] = @sn AND s.[IDMagazynu] = @DstMagID AND s.[Cnt] > 0 AND (@SNUniqeMode = 0 OR s.[IDTowaru] = @ItemID)

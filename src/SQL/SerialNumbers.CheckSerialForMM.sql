SELECT TOP 1 m.[NrDokumentu], SIGN(e.[Ilosc] * m.[Operator]) AS [Znak]
FROM [dbo].[SerialNumbers] s
JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = s.[IDElementuRuchuMagazynowego]
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
WHERE s.[Number] = @sn AND m.[IDMagazynu] = @DstMagID AND m.[Data] > @MMdate AND (@SNUniqeMode = 0 OR e.[IDTowaru] = @ItemID)
ORDER BY m.[Data], m.[IDRuchuMagazynowego]

SELECT d.[IDElementuRuchuMagazynowego], m.[NrDokumentu], m.[Data], d.[NumerSerii], d.[DataWaznosci], d.[CenaJednostkowa]
FROM [dbo].[SerialNumbers] s
JOIN [dbo].[ElementRuchuMagazynowego] d ON d.[IDElementuRuchuMagazynowego] = s.[IDElementuRuchuMagazynowego]
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = d.[IDRuchuMagazynowego]
WHERE s.[Number] = @Number AND m.[IDMagazynu] = @MagazineID AND m.[Data] <= @MaxDate AND m.[Operator] = 1 AND d.[Ilosc] > 0
  AND (@SNUniqeMode = 0 OR d.[IDTowaru] = @ItemID)
ORDER BY m.[Data], d.[IDElementuRuchuMagazynowego]

SELECT z.[IDElementuPZ], z.[Ilosc] AS [ilosc], d.[CenaJednostkowa], m.[Data]
FROM [dbo].[ZaleznosciPZWZ] z
JOIN [dbo].[ElementRuchuMagazynowego] w ON w.[IDElementuRuchuMagazynowego] = z.[IDElementuWZ]
JOIN [dbo].[ElementRuchuMagazynowego] d ON d.[IDElementuRuchuMagazynowego] = z.[IDElementuPZ]
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = d.[IDRuchuMagazynowego]
WHERE w.[IDRuchuMagazynowego] = @WZID AND w.[IDTowaru] = @ItemID
ORDER BY CASE WHEN @FifoAlg = 1 THEN 0 ELSE 1 END, m.[Data], d.[IDElementuRuchuMagazynowego]

SELECT e.[IDElementuRuchuMagazynowego], t.[Nazwa], t.[KodKreskowy], ISNULL(e.[Jednostka], j.[Nazwa]) AS [Jednostka],
       ABS(e.[Ilosc]) AS [ilosc], ISNULL(e.[CenaJednostkowa], 0) AS [CenaJednostkowa]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
WHERE e.[IDRuchuMagazynowego] = @DocID AND m.[IDMagazynu] = @SrcMagID
  AND ISNULL(e.[IDMagazynuDo], @DstMagID) = @DstMagID
ORDER BY e.[IDElementuRuchuMagazynowego]

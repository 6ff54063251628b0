SELECT s.[IDElementuRuchuMagazynowego], s.[IDTowaru], t.[Nazwa], t.[KodKreskowy], j.[Nazwa] AS [Jednostka], s.[Ilosc], s.[Uwagi],
       sm.[IDMagazynu] AS [IDMagazynuZ], ISNULL(dm.[IDMagazynu], s.[IDMagazynuDo]) AS [IDMagazynuDo], d.[IDWarehouseLocation],
       s.[NumerSerii], s.[DataWaznosci], d.[IDElementuRuchuMagazynowego] AS [IDElementuDodatniego], d.[IDTowaru] AS [IDTowaruDo]
FROM [dbo].[ElementRuchuMagazynowego] s
JOIN [dbo].[RuchMagazynowy] sm ON sm.[IDRuchuMagazynowego] = s.[IDRuchuMagazynowego]
LEFT JOIN [dbo].[Towar] t ON t.[IDTowaru] = s.[IDTowaru]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
LEFT JOIN [dbo].[ElementRuchuMagazynowego] d ON d.[IDRodzic] = s.[IDElementuRuchuMagazynowego]
LEFT JOIN [dbo].[RuchMagazynowy] dm ON dm.[IDRuchuMagazynowego] = d.[IDRuchuMagazynowego]
WHERE s.[IDElementuRuchuMagazynowego] = @IDElementuRuchuMagazynowego

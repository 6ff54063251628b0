SELECT l.[IDWeightDocumentLine], t.[Nazwa], t.[KodKreskowy] AS [Kod kreskowy], l.[Weight] AS [Waga], j.[Nazwa] AS [Jednostka],
    l.[Remarks] AS [Uwagi]
FROM [dbo].[WeightDocumentLines] l
JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
WHERE l.[IDWeightDocument] = @DocID

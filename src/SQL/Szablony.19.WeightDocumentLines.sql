SELECT
	CAST(ROW_NUMBER() OVER (ORDER BY l.[IDWeightDocumentLine]) AS int) AS [Nr],
	l.[IDItem] AS [IDTowaru],
	t.[Nazwa] AS [Nazwa towaru],
	ISNULL(t.[KodKreskowy], N'') AS [Kod kreskowy],
	ISNULL(j.[Nazwa], N'') AS [Jednostka miary],
	ISNULL(l.[Weight], 0) AS [Waga],
	ISNULL(l.[Remarks], N'') AS [Uwagi]
FROM [dbo].[WeightDocumentLines] l
LEFT JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
WHERE l.[IDWeightDocument] = @ID
ORDER BY [Nr]

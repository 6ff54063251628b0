-- Lines of a user-defined document for its edit window (key IDCustomDocumentLine), with the dedicated columns.
SELECT l.[IDCustomDocumentLine],
    CAST(ROW_NUMBER() OVER (ORDER BY l.[IDCustomDocumentLine]) AS int) AS [Nr],
    t.[Nazwa] AS [Nazwa towaru], t.[KodKreskowy] AS [Kod kreskowy], j.[Nazwa] AS [Jednostka miary],
    ISNULL(l.[Quantity], 0) AS [Ilość], l.[Remarks] AS [Uwagi] @DEDICATED_CustomDocumentLines_ALL_l 
FROM [dbo].[CustomDocumentLines] l
LEFT JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
WHERE l.[IDCustomDocument] = @DocID

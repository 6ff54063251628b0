SELECT r.[IDLibReplacement], t.[IDTowaru], t.[Nazwa], t.[KodKreskowy] AS [Kod kreskowy],
       [dbo].[ItemOnStock](t.[IDTowaru]) AS [Stan], j.[Nazwa] AS [Jednostka]
FROM [dbo].[LibReplacements] r
JOIN [dbo].[Towar] t ON t.[IDTowaru] = r.[IDItem]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
WHERE r.[IDLibraryElement] = @ID

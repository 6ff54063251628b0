SELECT ic.[IDItemComponent], ic.[IDComponent], t.[Nazwa] AS [Nazwa], t.[KodKreskowy] AS [Kod kreskowy], CAST(ic.[Amount] AS decimal(18,4)) AS [Ilość], j.[Nazwa] AS [Jednostka]
FROM [dbo].[ItemComponents] ic
LEFT JOIN [dbo].[Towar] t ON t.[IDTowaru] = ic.[IDComponent]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
WHERE ic.[IDItem] = @ItemID

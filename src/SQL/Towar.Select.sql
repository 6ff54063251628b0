SELECT t.*, j.[Nazwa] AS [NazwaJednostki] FROM [dbo].[Towar] t
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
WHERE t.[IDTowaru] = @IDTowaru

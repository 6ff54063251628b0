SELECT
	ISNULL(e.[NumerSerii], N'') AS [Numer serii],
	t.[Nazwa] AS [Nazwa towaru],
	ISNULL(j.[Nazwa], N'') AS [Jednostka miary],
	SUM(e.[Ilosc]) AS [Ilość],
	SUM(ROUND(e.[Ilosc] * e.[CenaJednostkowa], 2)) AS [Wartość]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
LEFT JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = t.[IDGrupyTowarow]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
WHERE e.[IDRuchuMagazynowego] = @ID
GROUP BY e.[NumerSerii], t.[Nazwa], j.[Nazwa]
ORDER BY [Numer serii]

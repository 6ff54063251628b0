SELECT
	ROW_NUMBER() OVER (ORDER BY e.[IDElementuRuchuMagazynowego]) AS [Nr],
	e.[IDTowaru] AS [IDTowaru],
	t.[Nazwa] AS [Nazwa towaru],
	ISNULL(t.[KodKreskowy], N'') AS [Kod kreskowy],
	ISNULL(g.[Nazwa], N'') AS [Grupa towarów],
	ISNULL(j.[Nazwa], N'') AS [Jednostka miary],
	ABS(e.[Ilosc]) AS [Ilość],
	e.[CenaJednostkowa] AS [Cena jednostkowa],
	ROUND(ABS(e.[Ilosc]) * e.[CenaJednostkowa], 2) AS [Wartość],
	ISNULL(e.[NumerSerii], N'') AS [Numer serii],
	e.[DataWaznosci] AS [Data ważności],
	ISNULL(e.[Uwagi], N'') AS [Uwagi]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
LEFT JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = t.[IDGrupyTowarow]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
WHERE e.[IDRuchuMagazynowego] = @ID AND ISNULL(e.[Flags], 0) & 1 = 0
Order by Nr

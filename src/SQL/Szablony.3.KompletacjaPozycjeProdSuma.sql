SELECT
	ROW_NUMBER() OVER (ORDER BY MIN(e.[IDElementuRuchuMagazynowego])) AS [Nr],
	e.[IDTowaru] AS [IDTowaru],
	t.[Nazwa] AS [Nazwa towaru],
	t.[Nazwa] AS [Nazwa produktu],
	ISNULL(t.[KodKreskowy], N'') AS [Kod kreskowy],
	ISNULL(g.[Nazwa], N'') AS [Grupa towarów],
	ISNULL(j.[Nazwa], N'') AS [Jednostka miary],
	SUM(ABS(e.[Ilosc])) AS [Ilość],
	e.[CenaJednostkowa] AS [Cena jednostkowa],
	ROUND(SUM(ABS(e.[Ilosc])) * e.[CenaJednostkowa], 2) AS [Wartość]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
LEFT JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = t.[IDGrupyTowarow]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
WHERE e.[IDRuchuMagazynowego] = @ID AND ISNULL(e.[Flags], 0) & 1 <> 0
GROUP BY e.[IDTowaru], t.[Nazwa], t.[KodKreskowy], g.[Nazwa], j.[Nazwa], e.[CenaJednostkowa]
Order by Nr

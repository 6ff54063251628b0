SELECT
	ROW_NUMBER() OVER (ORDER BY e.[IDElementuRuchuMagazynowego]) AS [Nr],
	e.[IDTowaru] AS [IDTowaru],
	t.[Nazwa] AS [Nazwa towaru],
	ISNULL(t.[KodKreskowy], N'') AS [Kod kreskowy],
	ISNULL(g.[Nazwa], N'') AS [Grupa towarów],
	ISNULL(j.[Nazwa], N'') AS [Jednostka miary],
	e.[Ilosc] AS [Ilość],
	e.[CenaJednostkowa] AS [Cena jednostkowa],
	ROUND(e.[Ilosc] * e.[CenaJednostkowa], 2) AS [Wartość],
	ISNULL(t.[CenaSprzedazy], 0) AS [Domyślna cena sprzedaży],
	ROUND(e.[Ilosc] * ISNULL(t.[CenaSprzedazy], 0), 2) AS [Domyślna wartość sprzedaży],
	ISNULL(e.[NumerSerii], N'') AS [Numer serii],
	e.[DataWaznosci] AS [Data ważności],
	ISNULL(e.[Uwagi], N'') AS [Uwagi],
	ISNULL(pz.[NumerSerii], N'') AS [Poprzedni numer serii]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
LEFT JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = t.[IDGrupyTowarow]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
LEFT JOIN [dbo].[ElementRuchuMagazynowego] pz ON pz.[IDElementuRuchuMagazynowego] = e.[IDElementuPZ]
WHERE e.[IDRuchuMagazynowego] = @ID
Order by Nr

SELECT
	t.[IDTowaru] AS [ID],
	t.[Nazwa] AS [Nazwa],
	ISNULL(t.[KodKreskowy], N'') AS [Kod kreskowy],
	ISNULL(t.[CenaSprzedazy], 0) AS [Cena sprzedaży],
	ISNULL(j.[Nazwa], N'') AS [Jednostka miary],
	ISNULL(g.[Nazwa], N'') AS [Grupa towarów],
	ISNULL(t.[AktualnyStan], 0) AS [Stan],
	e.[Ilosc] AS [Ilość],
	ISNULL(e.[NumerSerii], N'') AS [Numer serii],
	e.[DataWaznosci] AS [Data ważności]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
LEFT JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = t.[IDGrupyTowarow]
WHERE e.[IDElementuRuchuMagazynowego] IN (@IDs)

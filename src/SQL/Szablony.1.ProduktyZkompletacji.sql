SELECT
	t.[IDTowaru] AS [ID],
	t.[Nazwa] AS [Nazwa],
	ISNULL(t.[KodKreskowy], N'') AS [Kod kreskowy],
	ISNULL(t.[CenaSprzedazy], 0) AS [Cena sprzedaży],
	ISNULL(j.[Nazwa], N'') AS [Jednostka miary],
	ISNULL(g.[Nazwa], N'') AS [Grupa towarów],
	ISNULL(t.[AktualnyStan], 0) AS [Stan],
	ABS(e.[Ilosc]) AS [Ilość],
	ISNULL(e.[NumerSerii], N'') AS [Numer serii]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
LEFT JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = t.[IDGrupyTowarow]
WHERE e.[IDRuchuMagazynowego] = @IDRuchuMagazynowego AND ISNULL(e.[Flags], 0) & 1 <> 0
  AND (@AllItems = 1 OR e.[IDElementuRuchuMagazynowego] IN (@IDS))

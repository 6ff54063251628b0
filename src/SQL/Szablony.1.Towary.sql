SELECT
	t.[IDTowaru] AS [ID],
	t.[Nazwa] AS [Nazwa],
	ISNULL(t.[KodKreskowy], N'') AS [Kod kreskowy],
	ISNULL(t.[CenaSprzedazy], 0) AS [Cena sprzedaży],
	ISNULL(j.[Nazwa], N'') AS [Jednostka miary],
	ISNULL(g.[Nazwa], N'') AS [Grupa towarów],
	ISNULL(t.[AktualnyStan], 0) AS [Stan]
FROM [dbo].[Towar] t
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
LEFT JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = t.[IDGrupyTowarow]
WHERE t.[IDTowaru] IN (@WHERE_ID)
ORDER BY t.[Nazwa]

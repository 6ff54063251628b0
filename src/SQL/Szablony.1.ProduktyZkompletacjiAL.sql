SELECT
	t.[IDTowaru] AS [ID],
	t.[Nazwa] AS [Nazwa],
	ISNULL(t.[KodKreskowy], N'') AS [Kod kreskowy],
	ISNULL(t.[CenaSprzedazy], 0) AS [Cena sprzedaży],
	ISNULL(j.[Nazwa], N'') AS [Jednostka miary],
	ISNULL(g.[Nazwa], N'') AS [Grupa towarów],
	ISNULL(t.[AktualnyStan], 0) AS [Stan],
	a.[Quantity] AS [Ilość],
	ISNULL(a.[Series], N'') AS [Numer serii]
FROM [dbo].[AssemblyLines] a
JOIN [dbo].[RuchMagazynowy] r ON r.[IDAssembly] = a.[IDAssembly]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = a.[IDItem]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
LEFT JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = t.[IDGrupyTowarow]
WHERE r.[IDRuchuMagazynowego] = @IDRuchuMagazynowego
  AND (@AllItems = 1 OR a.[IDAssemblyLine] IN (@IDS))

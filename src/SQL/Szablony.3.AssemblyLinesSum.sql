SELECT
	ROW_NUMBER() OVER (ORDER BY MIN(a.[IDAssemblyLine])) AS [Nr],
	a.[IDItem] AS [IDTowaru],
	t.[Nazwa] AS [Nazwa towaru],
	t.[Nazwa] AS [Nazwa produktu],
	ISNULL(t.[KodKreskowy], N'') AS [Kod kreskowy],
	ISNULL(g.[Nazwa], N'') AS [Grupa towarów],
	ISNULL(j.[Nazwa], N'') AS [Jednostka miary],
	SUM(a.[Quantity]) AS [Ilość],
	a.[Price] AS [Cena jednostkowa],
	ROUND(SUM(a.[Quantity]) * a.[Price], 2) AS [Wartość]
FROM [dbo].[AssemblyLines] a
JOIN [dbo].[RuchMagazynowy] r ON r.[IDAssembly] = a.[IDAssembly]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = a.[IDItem]
LEFT JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = t.[IDGrupyTowarow]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
WHERE r.[IDRuchuMagazynowego] = @ID
GROUP BY a.[IDItem], t.[Nazwa], t.[KodKreskowy], g.[Nazwa], j.[Nazwa], a.[Price]
Order by Nr

SELECT
	t.[Nazwa] AS [Nazwa towaru],
	c.[Nazwa] AS [Nazwa składnika],
	ISNULL(c.[KodKreskowy], N'') AS [Kod kreskowy],
	ISNULL(j.[Nazwa], N'') AS [Jednostka miary],
	ic.[Amount] AS [Ilość na jednostkę],
	e.[Ilosc] * ic.[Amount] AS [Ilość]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
JOIN [dbo].[ItemComponents] ic ON ic.[IDItem] = e.[IDTowaru]
JOIN [dbo].[Towar] c ON c.[IDTowaru] = ic.[IDComponent]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = c.[IDJednostkiMiary]
WHERE e.[IDRuchuMagazynowego] = @ID AND ISNULL(c.[Produkt], 0) = 0
ORDER BY e.[IDElementuRuchuMagazynowego], c.[Nazwa]

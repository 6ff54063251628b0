SELECT
	t.[Nazwa] AS [Nazwa towaru],
	c.[Nazwa] AS [Nazwa składnika],
	ISNULL(c.[KodKreskowy], N'') AS [Kod kreskowy],
	ISNULL(j.[Nazwa], N'') AS [Jednostka miary],
	ic.[Amount] AS [Ilość na jednostkę],
	l.[Quantity] * ic.[Amount] AS [Ilość],
	CASE WHEN @IsForeignCurrency = 1 THEN 0 ELSE ISNULL(c.[CenaSprzedazy], 0) END AS [Cena jednostkowa]
FROM [dbo].[OrderLines] l
JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
JOIN [dbo].[ItemComponents] ic ON ic.[IDItem] = l.[IDItem]
JOIN [dbo].[Towar] c ON c.[IDTowaru] = ic.[IDComponent]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = c.[IDJednostkiMiary]
WHERE l.[IDOrder] = @ID AND ISNULL(c.[Produkt], 0) = 0
ORDER BY l.[IDOrderLine], c.[Nazwa]

SELECT
	ROW_NUMBER() OVER (ORDER BY ISNULL(l.[DisplayIndex], 0), l.[IDOrderLine]) AS [Nr],
	l.[IDItem] AS [IDTowaru],
	t.[Nazwa] AS [Nazwa towaru],
	ISNULL(t.[KodKreskowy], N'') AS [Kod kreskowy],
	ISNULL(j.[Nazwa], N'') AS [Jednostka miary],
	l.[Quantity] AS [Ilość],
	CASE WHEN @IsForeignCurrency = 1 THEN ISNULL(l.[ForeignCurrencyPriceNet], l.[PriceNet]) ELSE l.[PriceNet] END AS [Cena netto],
	CASE WHEN @IsForeignCurrency = 1 THEN ISNULL(l.[ForeignCurrencyPriceGross], l.[PriceGross]) ELSE l.[PriceGross] END AS [Cena brutto],
	ISNULL(vr.[Name], N'') AS [Stawka VAT],
	CASE WHEN @IsAlgorithmNetto = 1 THEN ROUND(l.[Quantity] * CASE WHEN @IsForeignCurrency = 1 THEN ISNULL(l.[ForeignCurrencyPriceNet], l.[PriceNet]) ELSE l.[PriceNet] END, 2) ELSE ROUND(ROUND(l.[Quantity] * CASE WHEN @IsForeignCurrency = 1 THEN ISNULL(l.[ForeignCurrencyPriceGross], l.[PriceGross]) ELSE l.[PriceGross] END, 2) / (1 + ISNULL(vr.[Rate], 0) / 100), 2) END AS [Wartość netto],
	CASE WHEN @IsAlgorithmNetto = 1 THEN ROUND(ROUND(l.[Quantity] * CASE WHEN @IsForeignCurrency = 1 THEN ISNULL(l.[ForeignCurrencyPriceNet], l.[PriceNet]) ELSE l.[PriceNet] END, 2) * (1 + ISNULL(vr.[Rate], 0) / 100), 2) ELSE ROUND(l.[Quantity] * CASE WHEN @IsForeignCurrency = 1 THEN ISNULL(l.[ForeignCurrencyPriceGross], l.[PriceGross]) ELSE l.[PriceGross] END, 2) END AS [Wartość brutto],
	ISNULL(l.[Remarks], N'') AS [Uwagi]
FROM [dbo].[OrderLines] l
LEFT JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
LEFT JOIN [dbo].[VatRates] vr ON vr.[IDVatRate] = l.[IDVat]
WHERE l.[IDOrder] = @ID
Order by Nr

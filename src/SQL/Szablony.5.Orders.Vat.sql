SELECT
	[Stawka VAT],
	SUM([Wartość netto]) AS [Wartość netto],
	SUM([Wartość brutto]) - SUM([Wartość netto]) AS [Wartość VAT],
	SUM([Wartość brutto]) AS [Wartość brutto]
FROM (
	SELECT ISNULL(vr.[Name], N'') AS [Stawka VAT],
		CASE WHEN @IsAlgorithmNetto = 1 THEN ROUND(l.[Quantity] * CASE WHEN @IsForeignCurrency = 1 THEN ISNULL(l.[ForeignCurrencyPriceNet], l.[PriceNet]) ELSE l.[PriceNet] END, 2) ELSE ROUND(ROUND(l.[Quantity] * CASE WHEN @IsForeignCurrency = 1 THEN ISNULL(l.[ForeignCurrencyPriceGross], l.[PriceGross]) ELSE l.[PriceGross] END, 2) / (1 + ISNULL(vr.[Rate], 0) / 100), 2) END AS [Wartość netto],
		CASE WHEN @IsAlgorithmNetto = 1 THEN ROUND(ROUND(l.[Quantity] * CASE WHEN @IsForeignCurrency = 1 THEN ISNULL(l.[ForeignCurrencyPriceNet], l.[PriceNet]) ELSE l.[PriceNet] END, 2) * (1 + ISNULL(vr.[Rate], 0) / 100), 2) ELSE ROUND(l.[Quantity] * CASE WHEN @IsForeignCurrency = 1 THEN ISNULL(l.[ForeignCurrencyPriceGross], l.[PriceGross]) ELSE l.[PriceGross] END, 2) END AS [Wartość brutto]
	FROM [dbo].[OrderLines] l
	LEFT JOIN [dbo].[VatRates] vr ON vr.[IDVatRate] = l.[IDVat]
	WHERE l.[IDOrder] = @ID
) x
GROUP BY [Stawka VAT]
ORDER BY [Stawka VAT]

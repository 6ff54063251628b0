SELECT
	ROW_NUMBER() OVER (ORDER BY l.[IDInvoiceLine]) AS [Nr],
	l.[IDItem] AS [IDTowaru],
	COALESCE(NULLIF(l.[ItemName], N''), t.[Nazwa]) AS [Nazwa towaru],
	ISNULL(t.[KodKreskowy], N'') AS [Kod kreskowy],
	ISNULL(j.[Nazwa], N'') AS [Jednostka miary],
	l.[Quantity] AS [Ilość],
	l.[PriceNet] AS [Cena netto],
	l.[PriceGross] AS [Cena brutto],
	ISNULL(l.[Discount], 0) AS [Rabat],
	ISNULL(vr.[Name], N'') AS [Stawka VAT],
	CAST([dbo].[InvoiceElementNetValue](l.[IDInvoiceLine], 0) AS decimal(18,2)) AS [Wartość netto],
	CAST([dbo].[InvoiceElementVatValue](l.[IDInvoiceLine], 0) AS decimal(18,2)) AS [Wartość VAT],
	CAST([dbo].[InvoiceElementGrossValue](l.[IDInvoiceLine], 0) AS decimal(18,2)) AS [Wartość brutto],
	ISNULL(l.[Remarks], N'') AS [Uwagi]
FROM [dbo].[InvoiceLines] l
LEFT JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
LEFT JOIN [dbo].[VatRates] vr ON vr.[IDVatRate] = l.[IDVat]
WHERE l.[IDInvoiceLine] IN (@IDs)
Order by Nr

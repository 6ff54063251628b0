SELECT
	ISNULL(vr.[Name], N'') AS [Stawka VAT],
	SUM(ROUND(l.[Quantity] * l.[PriceNet], 2)) AS [Wartość netto],
	SUM(ROUND(l.[Quantity] * l.[PriceGross], 2)) - SUM(ROUND(l.[Quantity] * l.[PriceNet], 2)) AS [Wartość VAT],
	SUM(ROUND(l.[Quantity] * l.[PriceGross], 2)) AS [Wartość brutto]
FROM [dbo].[InvoiceLines] l
LEFT JOIN [dbo].[VatRates] vr ON vr.[IDVatRate] = l.[IDVat]
WHERE l.[IDInvoice] = (SELECT TOP 1 o.[IDInvoice] FROM [dbo].[Invoices] o WHERE o.[IDCorrection] = @ID)
GROUP BY vr.[Name]
ORDER BY [Stawka VAT]

SELECT
	ISNULL(vr.[Name], N'') AS [Stawka VAT],
	ROUND(SUM(ROUND(l.[Quantity] * l.[PriceNet], 2)) * a.[Zaliczki] / @TotalGrossValue, 2) AS [Wartość netto],
	ROUND((SUM(ROUND(l.[Quantity] * l.[PriceGross], 2)) - SUM(ROUND(l.[Quantity] * l.[PriceNet], 2))) * a.[Zaliczki] / @TotalGrossValue, 2) AS [Wartość VAT],
	ROUND(SUM(ROUND(l.[Quantity] * l.[PriceGross], 2)) * a.[Zaliczki] / @TotalGrossValue, 2) AS [Wartość brutto]
FROM [dbo].[InvoiceLines] l
LEFT JOIN [dbo].[VatRates] vr ON vr.[IDVatRate] = l.[IDVat]
CROSS JOIN (SELECT ISNULL(SUM(z.[Advance]), 0) AS [Zaliczki] FROM [dbo].[Invoices] z WHERE z.[IDInvoice] IN (@IDs)) a
WHERE l.[IDInvoice] = (SELECT MIN(x.[IDInvoice]) FROM [dbo].[Invoices] x WHERE x.[IDInvoice] IN (@IDs))
GROUP BY vr.[Name], a.[Zaliczki]
ORDER BY [Stawka VAT]

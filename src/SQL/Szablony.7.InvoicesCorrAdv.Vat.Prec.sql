SELECT
	ISNULL(vr.[Name], N'') AS [Stawka VAT],
	ROUND([dbo].[InvoiceNetValueForIDVat](l.[IDInvoice], l.[IDVat], 0) * a.[Zaliczki] / @TotalGrossValue, 2) AS [Wartość netto],
	ROUND([dbo].[InvoiceVATValueForIDVat](l.[IDInvoice], l.[IDVat], 0) * a.[Zaliczki] / @TotalGrossValue, 2) AS [Wartość VAT],
	ROUND([dbo].[InvoiceGrossValueForIDVat](l.[IDInvoice], l.[IDVat], 0) * a.[Zaliczki] / @TotalGrossValue, 2) AS [Wartość brutto]
FROM [dbo].[InvoiceLines] l
LEFT JOIN [dbo].[VatRates] vr ON vr.[IDVatRate] = l.[IDVat]
CROSS JOIN (SELECT ISNULL(SUM(z.[Advance]), 0) AS [Zaliczki] FROM [dbo].[Invoices] z WHERE z.[IDInvoice] IN (@IDs)) a
WHERE l.[IDInvoice] = (SELECT MIN(x.[IDInvoice]) FROM [dbo].[Invoices] x WHERE x.[IDInvoice] IN (@IDs))
GROUP BY l.[IDInvoice], l.[IDVat], vr.[Name], a.[Zaliczki]
ORDER BY [Stawka VAT]

SELECT
	ISNULL(vr.[Name], N'') AS [Stawka VAT],
	CAST([dbo].[InvoiceNetValueForIDVat](l.[IDInvoice], l.[IDVat], 0) AS decimal(18,2)) AS [Wartość netto],
	CAST([dbo].[InvoiceVATValueForIDVat](l.[IDInvoice], l.[IDVat], 0) AS decimal(18,2)) AS [Wartość VAT],
	CAST([dbo].[InvoiceGrossValueForIDVat](l.[IDInvoice], l.[IDVat], 0) AS decimal(18,2)) AS [Wartość brutto]
FROM [dbo].[InvoiceLines] l
LEFT JOIN [dbo].[VatRates] vr ON vr.[IDVatRate] = l.[IDVat]
WHERE l.[IDInvoice] = (SELECT TOP 1 o.[IDInvoice] FROM [dbo].[Invoices] o WHERE o.[IDCorrection] = @ID)
GROUP BY l.[IDInvoice], l.[IDVat], vr.[Name]
ORDER BY [Stawka VAT]

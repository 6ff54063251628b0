SELECT
	ISNULL(vr.[Name], N'') AS [Stawka VAT],
	CAST([dbo].[InvoiceNetValueForIDVat](@ID, l.[IDVat], 0) - [dbo].[InvoiceNetValueForIDVat](o.[IDInvoice], l.[IDVat], 0) AS decimal(18,2)) AS [Wartość netto],
	CAST([dbo].[InvoiceVATValueForIDVat](@ID, l.[IDVat], 0) - [dbo].[InvoiceVATValueForIDVat](o.[IDInvoice], l.[IDVat], 0) AS decimal(18,2)) AS [Wartość VAT],
	CAST([dbo].[InvoiceGrossValueForIDVat](@ID, l.[IDVat], 0) - [dbo].[InvoiceGrossValueForIDVat](o.[IDInvoice], l.[IDVat], 0) AS decimal(18,2)) AS [Wartość brutto]
FROM [dbo].[InvoiceLines] l
LEFT JOIN [dbo].[VatRates] vr ON vr.[IDVatRate] = l.[IDVat]
LEFT JOIN (SELECT TOP 1 [IDInvoice] FROM [dbo].[Invoices] WHERE [IDCorrection] = @ID) o ON 1 = 1
WHERE l.[IDInvoice] = @ID OR l.[IDInvoice] = (SELECT TOP 1 o.[IDInvoice] FROM [dbo].[Invoices] o WHERE o.[IDCorrection] = @ID)
GROUP BY l.[IDVat], vr.[Name], o.[IDInvoice]
ORDER BY [Stawka VAT]

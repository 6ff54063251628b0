SELECT
	ISNULL(vr.[Name], N'') AS [Stawka VAT],
	CAST([dbo].[InvoiceNetValueForIDVat](@ID, l.[IDVat], 0) AS decimal(18,2)) AS [Wartość netto],
	CAST([dbo].[InvoiceVATValueForIDVat](@ID, l.[IDVat], 0) AS decimal(18,2)) AS [Wartość VAT],
	CAST([dbo].[InvoiceGrossValueForIDVat](@ID, l.[IDVat], 0) AS decimal(18,2)) AS [Wartość brutto]
FROM [dbo].[InvoiceLines] l
LEFT JOIN [dbo].[VatRates] vr ON vr.[IDVatRate] = l.[IDVat]
WHERE l.[IDInvoice] = @ID
GROUP BY l.[IDVat], vr.[Name]
ORDER BY [Stawka VAT]

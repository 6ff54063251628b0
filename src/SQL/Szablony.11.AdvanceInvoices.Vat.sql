SELECT
	ISNULL(vr.[Name], N'') AS [Stawka VAT],
	ROUND([dbo].[InvoiceNetValueForIDVat](@ID, l.[IDVat], 0) * @NetFraction, 2) AS [Wartość netto],
	ROUND([dbo].[InvoiceVATValueForIDVat](@ID, l.[IDVat], 0) * @VatFraction, 2) AS [Wartość VAT],
	ROUND([dbo].[InvoiceGrossValueForIDVat](@ID, l.[IDVat], 0) * @GrossFraction, 2) AS [Wartość brutto]
FROM [dbo].[InvoiceLines] l
LEFT JOIN [dbo].[VatRates] vr ON vr.[IDVatRate] = l.[IDVat]
WHERE l.[IDInvoice] = @ID
GROUP BY l.[IDVat], vr.[Name]
ORDER BY [Stawka VAT]

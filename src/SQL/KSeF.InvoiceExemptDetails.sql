-- Legal basis of the VAT exemption of the exempt rates used on the invoice's lines.
SELECT DISTINCT ISNULL(v.[ExemptLegalBasis], 0) AS [ExemptLegalBasis], v.[ExemptLegalBasisDetails]
FROM [dbo].[InvoiceLines] l
JOIN [dbo].[VatRates] v ON v.[IDVatRate] = l.[IDVat]
WHERE l.[IDInvoice] = @InvoiceID AND v.[Options] = 1

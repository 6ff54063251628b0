-- The invoice's net and VAT per VAT rate over the lines of services (@IsService = 1) or of goods: in the
-- invoice currency converted to the VAT currency with @Rate (also as Sys2), and in the base currency.
SELECT ISNULL(l.[IDVat], -1) AS [IDVatRate], @Currency AS [Waluta],
    CAST(SUM([dbo].[InvoiceElementNetValue](l.[IDInvoiceLine], 0)) * @Rate AS decimal(18,4)) AS [Wartość Netto],
    CAST(SUM([dbo].[InvoiceElementVatValue](l.[IDInvoiceLine], 0)) * @Rate AS decimal(18,4)) AS [Kwota VAT],
    CAST(SUM([dbo].[InvoiceElementNetValue](l.[IDInvoiceLine], 0)) * @Rate AS decimal(18,4)) AS [Wartość Netto Sys2],
    CAST(SUM([dbo].[InvoiceElementVatValue](l.[IDInvoiceLine], 0)) * @Rate AS decimal(18,4)) AS [Kwota VAT Sys2],
    CAST(SUM([dbo].[InvoiceElementNetValue](l.[IDInvoiceLine], 1)) AS decimal(18,4)) AS [Wartość Netto Base],
    CAST(SUM([dbo].[InvoiceElementVatValue](l.[IDInvoiceLine], 1)) AS decimal(18,4)) AS [Kwota VAT Base]
FROM [dbo].[InvoiceLines] l
LEFT JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
WHERE l.[IDInvoice] = @ID AND (CASE WHEN ISNULL(t.[Usluga], 0) <> 0 THEN 1 ELSE 0 END) = @IsService
GROUP BY l.[IDVat]

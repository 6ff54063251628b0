-- The invoice's line grid.
SELECT l.[IDInvoiceLine],
    COALESCE(NULLIF(l.[ItemName], N''), t.[Nazwa]) AS [Nazwa],
    t.[KodKreskowy] AS [Kod kreskowy],
    l.[Quantity] AS [Ilość],
    j.[Nazwa] AS [Jednostka],
    CAST(t.[CenaJednostkowa] AS decimal(18,2)) AS [Cena jednostkowa],
    l.[PriceNet] AS [Cena Netto],
    l.[PriceGross] AS [Cena Brutto],
    ISNULL(l.[Discount], 0) AS [Rabat],
    ISNULL(l.[PriceNet], 0) - ISNULL(l.[Discount], 0) AS [Cena Netto z rabatem],
    v.[Name] AS [Stawka VAT],
    CAST([dbo].[InvoiceElementNetValue](l.[IDInvoiceLine], 0) AS decimal(18,2)) AS [Wartość Netto],
    CAST([dbo].[InvoiceElementVatValue](l.[IDInvoiceLine], 0) AS decimal(18,2)) AS [Wartość VAT],
    CAST([dbo].[InvoiceElementGrossValue](l.[IDInvoiceLine], 0) AS decimal(18,2)) AS [Wartość Brutto],
    l.[Remarks] AS [Uwagi]
FROM [dbo].[InvoiceLines] l
LEFT JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
LEFT JOIN [dbo].[VatRates] v ON v.[IDVatRate] = l.[IDVat]
WHERE l.[IDInvoice] = @IDInvoice

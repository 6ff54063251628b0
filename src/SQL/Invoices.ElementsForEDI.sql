-- Lines of the invoice @IDInvoice for the EDI invoice: line number, item, barcode, name (the line's own name
-- only when @ItemNameChangedAllowed = 1, else the item's), quantity, unit, prices, VAT rate and amounts.
SELECT l.[IDInvoiceLine],
    CAST(ROW_NUMBER() OVER (ORDER BY l.[IDInvoiceLine]) AS int) AS [Nr],
    ISNULL(l.[IDItem], -1) AS [IDTowaru],
    t.[KodKreskowy] AS [Kod Kreskowy],
    CASE WHEN @ItemNameChangedAllowed = 1 THEN COALESCE(NULLIF(l.[ItemName], N''), t.[Nazwa]) ELSE t.[Nazwa] END AS [Nazwa],
    ISNULL(l.[Quantity], 0) AS [Ilość],
    j.[Nazwa] AS [Jednostka Miary],
    ISNULL(l.[PriceNet], 0) AS [Cena Netto],
    ISNULL(l.[PriceNet], 0) - ISNULL(l.[Discount], 0) AS [Cena Netto z rabatem],
    ISNULL(l.[PriceGross], 0) AS [Cena Brutto],
    ISNULL(v.[Rate], 0) AS [Stawka VAT],
    ISNULL(l.[IDVat], -1) AS [IDVatRate],
    CAST([dbo].[InvoiceElementVatValue](l.[IDInvoiceLine], 0) AS decimal(18,2)) AS [Kwota VAT],
    CAST([dbo].[InvoiceElementNetValue](l.[IDInvoiceLine], 0) AS decimal(18,2)) AS [Wartość Netto]
FROM [dbo].[InvoiceLines] l
LEFT JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
LEFT JOIN [dbo].[VatRates] v ON v.[IDVatRate] = l.[IDVat]
WHERE l.[IDInvoice] = @IDInvoice
ORDER BY l.[IDInvoiceLine]

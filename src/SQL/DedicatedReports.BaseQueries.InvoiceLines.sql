-- Base query of dedicated reports: lines of invoices.
SELECT l.[IDInvoiceLine], i.[IDInvoice], i.[IDWarehouse] AS [IDMagazynu], mg.[Nazwa] AS [Magazyn], i.[Number] AS [Numer dokumentu], i.[IssuedDate] AS [Data wystawienia],
    r.[Nazwa] AS [Rodzaj dokumentu], k.[Nazwa] AS [Kontrahent], ISNULL(t.[Nazwa], l.[ItemName]) AS [Towar], t.[KodKreskowy] AS [Kod kreskowy],
    l.[Quantity] AS [Ilość], l.[PriceNet] AS [Cena netto], l.[PriceGross] AS [Cena brutto], v.[Name] AS [Stawka VAT],
    CAST([dbo].[InvoiceElementNetValue](l.[IDInvoiceLine], 1) AS decimal(18,2)) AS [Wartość netto],
    CAST([dbo].[InvoiceElementGrossValue](l.[IDInvoiceLine], 1) AS decimal(18,2)) AS [Wartość brutto],
    l.[Remarks] AS [Uwagi] @DEDICATED_InvoiceLines_ALL_l 
FROM [dbo].[InvoiceLines] l
JOIN [dbo].[Invoices] i ON i.[IDInvoice] = l.[IDInvoice]
JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = i.[IDInvoiceType]
LEFT JOIN [dbo].[Magazyn] mg ON mg.[IDMagazynu] = i.[IDWarehouse]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = i.[IDAccount]
LEFT JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
LEFT JOIN [dbo].[VatRates] v ON v.[IDVatRate] = l.[IDVat]

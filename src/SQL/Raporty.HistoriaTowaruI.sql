-- Invoices with the item, of the document types the user's role may see.
SELECT i.[IDInvoice] AS [ID], i.[IDInvoiceType] AS [IDRodzajuRuchuMagazynowego], i.[Number] AS [Numer Dokumentu], i.[IssuedDate] AS [Data],
    r.[Nazwa] AS [Rodzaj dokumentu], k.[Nazwa] AS [Kontrahent],
    CAST(l.[Quantity] AS decimal(18,4)) AS [Ilość], l.[PriceNet] AS [Cena netto], l.[PriceGross] AS [Cena brutto],
    CAST([dbo].[InvoiceElementNetValue](l.[IDInvoiceLine], 1) AS decimal(18,2)) AS [Wartość netto],
    CAST([dbo].[InvoiceElementGrossValue](l.[IDInvoiceLine], 1) AS decimal(18,2)) AS [Wartość brutto],
    u.[NazwaUzytkownika] AS [Użytkownik], l.[Remarks] AS [Uwagi]
FROM [dbo].[InvoiceLines] l
JOIN [dbo].[Invoices] i ON i.[IDInvoice] = l.[IDInvoice]
JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = i.[IDInvoiceType]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = i.[IDAccount]
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = i.[IDUser]
WHERE l.[IDItem] = @IDTowaru AND (i.[IDInvoiceType] IN (@AvailableDocumentTypes) OR r.[IDParent] IN (@AvailableDocumentTypes))

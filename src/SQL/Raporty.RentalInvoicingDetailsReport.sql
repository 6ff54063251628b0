-- Lines of the invoices made from rentals and rental returns of the warehouse, in the period.
SELECT l.[IDInvoiceLine] AS [ID], i.[IDInvoice] AS [IDFaktury], i.[Number] AS [Numer faktury], i.[IssuedDate] AS [Data faktury],
    k.[Nazwa] AS [Kontrahent],
    STUFF((SELECT N', ' + m.[NrDokumentu] FROM [dbo].[DocumentRelations] r
           JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = r.[ID1]
           WHERE r.[ID2] = i.[IDInvoice] AND r.[IDType2] = i.[IDInvoiceType] AND r.[IDType1] IN (25, 26)
           FOR XML PATH('')), 1, 2, N'') AS [Dokumenty wypożyczeń],
    ISNULL(t.[Nazwa], l.[ItemName]) AS [Towar], t.[KodKreskowy] AS [Kod kreskowy],
    CAST(l.[Quantity] AS decimal(18,4)) AS [Ilość], l.[PriceNet] AS [Cena netto],
    CAST([dbo].[InvoiceElementNetValue](l.[IDInvoiceLine], 1) AS decimal(18,2)) AS [Wartość netto],
    CAST([dbo].[InvoiceElementGrossValue](l.[IDInvoiceLine], 1) AS decimal(18,2)) AS [Wartość brutto],
    l.[Remarks] AS [Uwagi]
FROM [dbo].[Invoices] i
JOIN [dbo].[InvoiceLines] l ON l.[IDInvoice] = i.[IDInvoice]
LEFT JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = i.[IDAccount]
WHERE i.[IDWarehouse] = @WarehouseID AND i.[IssuedDate] >= @DateFrom AND i.[IssuedDate] <= @DateTo
  AND EXISTS (SELECT 1 FROM [dbo].[DocumentRelations] r
              WHERE ((r.[ID2] = i.[IDInvoice] AND r.[IDType2] = i.[IDInvoiceType] AND r.[IDType1] IN (25, 26))
                  OR (r.[ID1] = i.[IDInvoice] AND r.[IDType1] = i.[IDInvoiceType] AND r.[IDType2] IN (25, 26))))
  AND (@ItemID IS NULL OR l.[IDItem] = @ItemID)
  AND (@AccountID IS NULL OR i.[IDAccount] = @AccountID)

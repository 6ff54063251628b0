-- Sales documents (invoices of a type) in the period with the warehouse documents related to them.
SELECT i.[IDInvoice], i.[Number] AS [Dokument sprzedaży], i.[IssuedDate] AS [Data wystawienia], k.[Nazwa] AS [Kontrahent], mg.[Nazwa] AS [Magazyn],
    CAST([dbo].[InvoiceValue](i.[IDInvoice], 0) AS decimal(18,2)) AS [Wartość Netto],
    CAST([dbo].[InvoiceGrossValue](i.[IDInvoice], 0) AS decimal(18,2)) AS [Wartość Brutto],
    CAST([dbo].[InvoiceValue](i.[IDInvoice], 1) AS decimal(18,2)) AS [Wartość],
    c.[ShortName] AS [Waluta dokumentu sprzedaży],
    STUFF((SELECT N', ' + m.[NrDokumentu] FROM [dbo].[DocumentRelations] r
           JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = CASE WHEN r.[ID1] = i.[IDInvoice] AND r.[IDType1] = i.[IDInvoiceType] THEN r.[ID2] ELSE r.[ID1] END
                                         AND m.[IDRodzajuRuchuMagazynowego] = CASE WHEN r.[ID1] = i.[IDInvoice] AND r.[IDType1] = i.[IDInvoiceType] THEN r.[IDType2] ELSE r.[IDType1] END
           WHERE (r.[ID1] = i.[IDInvoice] AND r.[IDType1] = i.[IDInvoiceType]) OR (r.[ID2] = i.[IDInvoice] AND r.[IDType2] = i.[IDInvoiceType])
           FOR XML PATH('')), 1, 2, N'') AS [Dokumenty magazynowe]
FROM [dbo].[Invoices] i
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = i.[IDAccount]
LEFT JOIN [dbo].[Magazyn] mg ON mg.[IDMagazynu] = i.[IDWarehouse]
LEFT JOIN [dbo].[Currencies] c ON c.[IDCurrency] = i.[IDCurrency]
WHERE i.[IDInvoiceType] = @Type AND i.[IssuedDate] >= @DateMin AND i.[IssuedDate] <= @DateMax
  AND (@AccountID IS NULL OR i.[IDAccount] = @AccountID)
  AND (ISNULL(@WarehouseID, 0) <= 0 OR i.[IDWarehouse] = @WarehouseID)

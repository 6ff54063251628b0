-- Lines of purchase invoices (FVZ) in the period with the receipts (PZ) related to them and the issues made
-- from those receipts' lines of the same item.
SELECT l.[IDInvoiceLine], i.[IDInvoice], i.[Number] AS [Faktura zakupu], i.[IssuedDate] AS [Data faktury], k.[Nazwa] AS [Dostawca],
    ISNULL(t.[Nazwa], l.[ItemName]) AS [Towar], t.[KodKreskowy] AS [Kod kreskowy], CAST(l.[Quantity] AS decimal(18,4)) AS [Ilość na fakturze],
    l.[PriceNet] AS [Cena netto],
    STUFF((SELECT N', ' + m.[NrDokumentu] FROM [dbo].[DocumentRelations] r
           JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = CASE WHEN r.[ID1] = i.[IDInvoice] THEN r.[ID2] ELSE r.[ID1] END
           WHERE ((r.[ID1] = i.[IDInvoice] AND r.[IDType1] = i.[IDInvoiceType] AND r.[IDType2] = 1) OR (r.[ID2] = i.[IDInvoice] AND r.[IDType2] = i.[IDInvoiceType] AND r.[IDType1] = 1))
           FOR XML PATH('')), 1, 2, N'') AS [Dokumenty PZ],
    CAST(ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[DocumentRelations] r
                 JOIN [dbo].[ElementRuchuMagazynowego] p ON p.[IDRuchuMagazynowego] = CASE WHEN r.[ID1] = i.[IDInvoice] THEN r.[ID2] ELSE r.[ID1] END AND p.[IDTowaru] = l.[IDItem]
                 JOIN [dbo].[ZaleznosciPZWZ] z ON z.[IDElementuPZ] = p.[IDElementuRuchuMagazynowego]
                 WHERE ((r.[ID1] = i.[IDInvoice] AND r.[IDType1] = i.[IDInvoiceType] AND r.[IDType2] = 1) OR (r.[ID2] = i.[IDInvoice] AND r.[IDType2] = i.[IDInvoiceType] AND r.[IDType1] = 1))), 0) AS decimal(18,4)) AS [Wydano],
    STUFF((SELECT DISTINCT N', ' + wm.[NrDokumentu] FROM [dbo].[DocumentRelations] r
           JOIN [dbo].[ElementRuchuMagazynowego] p ON p.[IDRuchuMagazynowego] = CASE WHEN r.[ID1] = i.[IDInvoice] THEN r.[ID2] ELSE r.[ID1] END AND p.[IDTowaru] = l.[IDItem]
           JOIN [dbo].[ZaleznosciPZWZ] z ON z.[IDElementuPZ] = p.[IDElementuRuchuMagazynowego]
           JOIN [dbo].[ElementRuchuMagazynowego] w ON w.[IDElementuRuchuMagazynowego] = z.[IDElementuWZ]
           JOIN [dbo].[RuchMagazynowy] wm ON wm.[IDRuchuMagazynowego] = w.[IDRuchuMagazynowego]
           WHERE ((r.[ID1] = i.[IDInvoice] AND r.[IDType1] = i.[IDInvoiceType] AND r.[IDType2] = 1) OR (r.[ID2] = i.[IDInvoice] AND r.[IDType2] = i.[IDInvoiceType] AND r.[IDType1] = 1))
           FOR XML PATH('')), 1, 2, N'') AS [Dokumenty wydań]
FROM [dbo].[InvoiceLines] l
JOIN [dbo].[Invoices] i ON i.[IDInvoice] = l.[IDInvoice]
LEFT JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = i.[IDAccount]
WHERE i.[IDInvoiceType] = -17 AND i.[IDWarehouse] = @WarehouseID AND i.[IssuedDate] >= @DateFrom AND i.[IssuedDate] <= @DateTo
  AND (@ItemID IS NULL OR l.[IDItem] = @ItemID)
  AND (ISNULL(@GroupID, 0) <= 0 OR t.[IDGrupyTowarow] = @GroupID)

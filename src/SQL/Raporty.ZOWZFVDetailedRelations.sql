-- Lines of customer orders (ZO) in the period with what warehouse documents and invoices realized of them.
SELECT l.[IDOrderLine], o.[IDOrder], o.[Number] AS [Zamówienie], o.[Date] AS [Data zamówienia], k.[Nazwa] AS [Kontrahent],
    t.[Nazwa] AS [Towar], t.[KodKreskowy] AS [Kod kreskowy], CAST(l.[Quantity] AS decimal(18,4)) AS [Zamówiono],
    CAST(ISNULL((SELECT SUM(e.[Ilosc]) FROM [dbo].[ElementRuchuMagazynowego] e WHERE e.[IDOrderLine] = l.[IDOrderLine]), 0) AS decimal(18,4)) AS [Wydano],
    STUFF((SELECT DISTINCT N', ' + m.[NrDokumentu] FROM [dbo].[ElementRuchuMagazynowego] e JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
           WHERE e.[IDOrderLine] = l.[IDOrderLine] FOR XML PATH('')), 1, 2, N'') AS [Dokumenty WZ],
    CAST(ISNULL((SELECT SUM(il.[Quantity]) FROM [dbo].[InvoiceLines] il WHERE il.[IDOrderLine] = l.[IDOrderLine]), 0) AS decimal(18,4)) AS [Zafakturowano],
    STUFF((SELECT DISTINCT N', ' + i.[Number] FROM [dbo].[InvoiceLines] il JOIN [dbo].[Invoices] i ON i.[IDInvoice] = il.[IDInvoice]
           WHERE il.[IDOrderLine] = l.[IDOrderLine] FOR XML PATH('')), 1, 2, N'') AS [Faktury]
FROM [dbo].[OrderLines] l
JOIN [dbo].[Orders] o ON o.[IDOrder] = l.[IDOrder]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = o.[IDAccount]
WHERE o.[IDOrderType] = 15 AND o.[IDWarehouse] = @WarehouseID AND o.[Date] >= @DateFrom AND o.[Date] <= @DateTo
  AND (@ItemID IS NULL OR l.[IDItem] = @ItemID)

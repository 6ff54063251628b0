-- Quantities of items carried per transport, items of the same name, code and unit (in any warehouse)
-- counted together.
SELECT MIN(t.[IDTowaru]) AS [IDTowaru], t.[Nazwa] AS [Nazwa towaru], t.[KodKreskowy] AS [Kod kreskowy], j.[Nazwa] AS [Jednostka],
    rt.[Nazwa] AS [Rodzaj transportu], x.[TransportNumber] AS [Numer transportu],
    CAST(SUM(x.[Ilosc]) AS decimal(18,4)) AS [Ilość], COUNT(DISTINCT x.[Dokument]) AS [Liczba dokumentów]
FROM (
    SELECT e.[IDTowaru], e.[Ilosc], m.[IDKontrahenta], m.[IDRodzajuTransportu] AS [IDTransport], m.[TransportNumber], m.[NrDokumentu] AS [Dokument]
    FROM [dbo].[ElementRuchuMagazynowego] e JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
    WHERE m.[IDRodzajuRuchuMagazynowego] = @DocTypeID AND m.[Data] >= @DateFrom AND m.[Data] <= @DateTo AND (ISNULL(@WarehouseID, 0) <= 0 OR m.[IDMagazynu] = @WarehouseID)
    UNION ALL
    SELECT l.[IDItem], l.[Quantity], o.[IDAccount], o.[IDTransport], o.[TransportNumber], o.[Number]
    FROM [dbo].[OrderLines] l JOIN [dbo].[Orders] o ON o.[IDOrder] = l.[IDOrder]
    WHERE o.[IDOrderType] = @DocTypeID AND o.[Date] >= @DateFrom AND o.[Date] <= @DateTo AND (ISNULL(@WarehouseID, 0) <= 0 OR o.[IDWarehouse] = @WarehouseID)
    UNION ALL
    SELECT l.[IDItem], l.[Quantity], i.[IDAccount], i.[IDTransport], i.[TransportNumber], i.[Number]
    FROM [dbo].[InvoiceLines] l JOIN [dbo].[Invoices] i ON i.[IDInvoice] = l.[IDInvoice]
    WHERE i.[IDInvoiceType] = @DocTypeID AND i.[IssuedDate] >= @DateFrom AND i.[IssuedDate] <= @DateTo AND (ISNULL(@WarehouseID, 0) <= 0 OR i.[IDWarehouse] = @WarehouseID)
) x
JOIN [dbo].[Towar] t ON t.[IDTowaru] = x.[IDTowaru]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
LEFT JOIN [dbo].[RodzajTransportu] rt ON rt.[IDRodzajuTransportu] = x.[IDTransport]
WHERE (@ItemID IS NULL OR x.[IDTowaru] = @ItemID)
  AND (ISNULL(@TransportID, 0) <= 0 OR x.[IDTransport] = @TransportID)
  AND (@TransportNr IS NULL OR x.[TransportNumber] LIKE N'%' + @TransportNr + N'%')
  AND (@AccountID IS NULL OR x.[IDKontrahenta] = @AccountID)
GROUP BY t.[Nazwa], t.[KodKreskowy], j.[Nazwa], rt.[Nazwa], x.[TransportNumber]

SELECT o.[IDOrder],
    o.[Number] AS [Numer dokumentu],
    o.[Date] AS [Data dokumentu],
    k.[Nazwa] AS [Kontrahent],
    s.[Name] AS [Status],
    CAST(ISNULL((SELECT SUM(ROUND(ISNULL(l.[Quantity], 0) * ISNULL(l.[PriceNet], 0), 2)) FROM [dbo].[Archived_OrderLines] l WHERE l.[IDOrder] = o.[IDOrder]), 0) AS decimal(18,2)) AS [Kwota netto],
    CAST(ISNULL((SELECT SUM(ROUND(ISNULL(l.[Quantity], 0) * ISNULL(l.[PriceGross], 0), 2)) FROM [dbo].[Archived_OrderLines] l WHERE l.[IDOrder] = o.[IDOrder]), 0) AS decimal(18,2)) AS [Kwota brutto],
    c.[ShortName] AS [Waluta],
    t.[Nazwa] AS [Rodzaj transportu],
    o.[TransportNumber] AS [Numer transportu],
    u.[NazwaUzytkownika] AS [Użytkownik],
    o.[Remarks] AS [Uwagi]
FROM [dbo].[Archived_Orders] o
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = o.[IDAccount]
LEFT JOIN [dbo].[OrderStatus] s ON s.[IDOrderStatus] = o.[IDOrderStatus]
LEFT JOIN [dbo].[Currencies] c ON c.[IDCurrency] = o.[IDCurrency]
LEFT JOIN [dbo].[RodzajTransportu] t ON t.[IDRodzajuTransportu] = o.[IDTransport]
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = o.[IDUser]
WHERE o.[IDOrderType] = @OrderType AND (o.[IDWarehouse] = @WarehouseID OR o.[IDWarehouse] IS NULL)
  AND (@ShowUserDocsOnly = 0 OR o.[IDUser] = @_UserID)

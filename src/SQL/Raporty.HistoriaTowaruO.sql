-- Orders and offers with the item, of the document types the user's role may see.
SELECT o.[IDOrder] AS [ID], o.[IDOrderType] AS [IDRodzajuRuchuMagazynowego], o.[Number] AS [Numer Dokumentu], o.[Date] AS [Data],
    r.[Nazwa] AS [Rodzaj dokumentu], k.[Nazwa] AS [Kontrahent], s.[Name] AS [Status],
    CAST(l.[Quantity] AS decimal(18,4)) AS [Ilość],
    CAST([dbo].[OrderLineRealization](l.[IDOrderLine]) AS decimal(18,4)) AS [Zrealizowano],
    l.[PriceNet] AS [Cena netto], l.[PriceGross] AS [Cena brutto],
    CAST(ROUND(l.[Quantity] * (ISNULL(l.[PriceNet], 0) - ISNULL(l.[Discount], 0)), 2) AS decimal(18,2)) AS [Wartość netto],
    u.[NazwaUzytkownika] AS [Użytkownik], l.[Remarks] AS [Uwagi]
FROM [dbo].[OrderLines] l
JOIN [dbo].[Orders] o ON o.[IDOrder] = l.[IDOrder]
JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = o.[IDOrderType]
LEFT JOIN [dbo].[OrderStatus] s ON s.[IDOrderStatus] = o.[IDOrderStatus]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = o.[IDAccount]
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = o.[IDUser]
WHERE l.[IDItem] = @IDTowaru AND (o.[IDOrderType] IN (@AvailableDocumentTypes) OR r.[IDParent] IN (@AvailableDocumentTypes))

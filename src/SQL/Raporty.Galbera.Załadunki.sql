-- Loadings: lines of the warehouse's customer orders (ZO) in the period, filtered by order number, item,
-- driver (the order's transport), recipient and salesman (the user's login); the order lines' dedicated
-- columns follow.
SELECT l.[IDOrderLine] AS [ID elementu zamówienia], o.[IDOrder], o.[Number] AS [Nr zamówienia], o.[Date] AS [Data], k.[Nazwa] AS [Odbiorca],
    t.[Nazwa] AS [Nazwa towaru], t.[KodKreskowy] AS [Kod kreskowy], CAST(l.[Quantity] AS decimal(18,4)) AS [Ilość],
    CAST([dbo].[OrderLineToBeRealised](l.[IDOrderLine]) AS decimal(18,4)) AS [Do realizacji],
    rt.[Nazwa] AS [Rodzaj transportu], o.[TransportNumber] AS [Kierowca], u.[Login] AS [Handlowiec], l.[Remarks] AS [Uwagi] @DEDICATED_OrderLines_ALL_l 
FROM [dbo].[OrderLines] l
JOIN [dbo].[Orders] o ON o.[IDOrder] = l.[IDOrder]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = o.[IDAccount]
LEFT JOIN [dbo].[RodzajTransportu] rt ON rt.[IDRodzajuTransportu] = o.[IDTransport]
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = o.[IDUser]
WHERE o.[IDOrderType] = 15 AND o.[IDWarehouse] = @MagID AND o.[Date] >= @DateFrom AND o.[Date] <= @DateTo
  AND ISNULL(o.[Number], N'') LIKE @NrZam
  AND ISNULL(t.[Nazwa], N'') LIKE @NazwaTowaru
  AND ISNULL(o.[TransportNumber], N'') LIKE @Kierowca
  AND ISNULL(k.[Nazwa], N'') LIKE @Odbiorca
  AND ISNULL(u.[Login], N'') LIKE @HandlowiecSkrot

-- Loadings: lines of the warehouse's customer orders (ZO) in the period, filtered by order number, item,
-- driver (the order's transport), recipient and salesman (the user's login); the order lines' dedicated
-- columns follow under their own names, which the window edits (the table keeps its name as alias: another
-- alias would be added to each column's name).
SELECT OrderLines.[IDOrderLine] AS [ID elementu zamówienia], o.[IDOrder], o.[Number] AS [Nr zamówienia], o.[Date] AS [Data], k.[Nazwa] AS [Odbiorca],
    t.[Nazwa] AS [Nazwa towaru], t.[KodKreskowy] AS [Kod kreskowy], CAST(OrderLines.[Quantity] AS decimal(18,4)) AS [Ilość],
    CAST([dbo].[OrderLineToBeRealised](OrderLines.[IDOrderLine]) AS decimal(18,4)) AS [Do realizacji],
    rt.[Nazwa] AS [Rodzaj transportu], o.[TransportNumber] AS [Kierowca], u.[Login] AS [Handlowiec], OrderLines.[Remarks] AS [Uwagi] @DEDICATED_OrderLines_ALL 
FROM [dbo].[OrderLines] OrderLines
JOIN [dbo].[Orders] o ON o.[IDOrder] = OrderLines.[IDOrder]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = OrderLines.[IDItem]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = o.[IDAccount]
LEFT JOIN [dbo].[RodzajTransportu] rt ON rt.[IDRodzajuTransportu] = o.[IDTransport]
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = o.[IDUser]
WHERE o.[IDOrderType] = 15 AND o.[IDWarehouse] = @MagID AND o.[Date] >= @DateFrom AND o.[Date] <= @DateTo
  AND ISNULL(o.[Number], N'') LIKE @NrZam
  AND ISNULL(t.[Nazwa], N'') LIKE @NazwaTowaru
  AND ISNULL(o.[TransportNumber], N'') LIKE @Kierowca
  AND ISNULL(k.[Nazwa], N'') LIKE @Odbiorca
  AND ISNULL(u.[Login], N'') LIKE @HandlowiecSkrot

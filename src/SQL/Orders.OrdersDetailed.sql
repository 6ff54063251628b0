SELECT o.[IDOrder],
    o.[Number] AS [Numer dokumentu],
    o.[Date] AS [Data dokumentu],
    k.[Nazwa] AS [Kontrahent],
    s.[Name] AS [Status],
    CAST(ISNULL([dbo].[OrderValue](o.[IDOrder], 0), 0) AS decimal(18,2)) AS [Wartość],
    c.[ShortName] AS [Waluta],
    cr.[Rate] AS [Kurs],
    cr.[Date] AS [Data kursu],
    CAST(ISNULL([dbo].[OrderValue](o.[IDOrder], 1), 0) AS decimal(18,2)) AS [Wartość w walucie domyślnej],
    t.[Nazwa] AS [Rodzaj transportu],
    o.[TransportNumber] AS [Numer transportu],
    (SELECT CAST(ISNULL(SUM([dbo].[OrderLineToBeRealised](l.[IDOrderLine])), 0) AS decimal(18,4)) FROM [dbo].[OrderLines] l WHERE l.[IDOrder] = o.[IDOrder]) AS [Do zrealizowania - ilość],
    (SELECT CAST(ISNULL(SUM([dbo].[OrderLineToBeRealised](l.[IDOrderLine]) * CASE WHEN @_IsPricesModeNet = 1 THEN l.[PriceNet] ELSE l.[PriceGross] END), 0) AS decimal(18,2)) FROM [dbo].[OrderLines] l WHERE l.[IDOrder] = o.[IDOrder]) AS [Do zrealizowania - wartość],
    STUFF((SELECT N', ' + z.[Number] FROM [dbo].[DocumentRelations] r JOIN [dbo].[Orders] z ON z.[IDOrder] = r.[ID2] AND z.[IDOrderType] = r.[IDType2]
        WHERE r.[ID1] = o.[IDOrder] AND r.[IDType1] = o.[IDOrderType] AND r.[IDType2] = 14 FOR XML PATH('')), 1, 2, N'') AS [Powiązane ZD],
    STUFF((SELECT N', ' + z.[Number] FROM [dbo].[DocumentRelations] r JOIN [dbo].[Orders] z ON z.[IDOrder] = r.[ID1] AND z.[IDOrderType] = r.[IDType1]
        WHERE r.[ID2] = o.[IDOrder] AND r.[IDType2] = o.[IDOrderType] AND r.[IDType1] = 15 FOR XML PATH('')), 1, 2, N'') AS [Powiązane ZO],
    u.[NazwaUzytkownika] AS [Użytkownik],
    o.[Remarks] AS [Uwagi] @DEDICATED_Orders_ALL_o 
FROM [dbo].[Orders] o
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = o.[IDAccount]
LEFT JOIN [dbo].[OrderStatus] s ON s.[IDOrderStatus] = o.[IDOrderStatus]
LEFT JOIN [dbo].[Currencies] c ON c.[IDCurrency] = o.[IDCurrency]
LEFT JOIN [dbo].[CurrencyRates] cr ON cr.[IDCurrencyRate] = o.[IDCurrencyRate]
LEFT JOIN [dbo].[RodzajTransportu] t ON t.[IDRodzajuTransportu] = o.[IDTransport]
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = o.[IDUser]
WHERE o.[IDOrderType] = @OrderType AND (o.[IDWarehouse] = @WarehouseID OR o.[IDWarehouse] IS NULL)
  AND (@ShowUserDocsOnly = 0 OR o.[IDUser] = @_UserID)

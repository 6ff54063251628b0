SELECT Orders.[IDOrder],
    Orders.[Number] AS [Numer dokumentu],
    Orders.[Date] AS [Data dokumentu],
    k.[Nazwa] AS [Kontrahent],
    s.[Name] AS [Status],
    CAST(ISNULL([dbo].[OrderValue](Orders.[IDOrder], 0), 0) AS decimal(18,2)) AS [Kwota netto],
    CAST(ISNULL([dbo].[OrderGrossValue](Orders.[IDOrder], 0), 0) AS decimal(18,2)) AS [Kwota brutto],
    c.[ShortName] AS [Waluta],
    cr.[Rate] AS [Kurs],
    cr.[Date] AS [Data kursu],
    CAST(ISNULL([dbo].[OrderValue](Orders.[IDOrder], 1), 0) AS decimal(18,2)) AS [Kwota netto w walucie domyślnej],
    CAST(ISNULL([dbo].[OrderGrossValue](Orders.[IDOrder], 1), 0) AS decimal(18,2)) AS [Kwota brutto w walucie domyślnej],
    t.[Nazwa] AS [Rodzaj transportu],
    Orders.[TransportNumber] AS [Numer transportu],
    (SELECT CAST(ISNULL(SUM([dbo].[OrderLineToBeRealised](l.[IDOrderLine])), 0) AS decimal(18,4)) FROM [dbo].[OrderLines] l WHERE l.[IDOrder] = Orders.[IDOrder]) AS [Do zrealizowania - ilość],
    (SELECT CAST(ISNULL(SUM([dbo].[OrderLineToBeRealised](l.[IDOrderLine]) * l.[PriceNet]), 0) AS decimal(18,2)) FROM [dbo].[OrderLines] l WHERE l.[IDOrder] = Orders.[IDOrder]) AS [Do zrealizowania - wartość netto],
    (SELECT CAST(ISNULL(SUM([dbo].[OrderLineToBeRealised](l.[IDOrderLine]) * l.[PriceGross]), 0) AS decimal(18,2)) FROM [dbo].[OrderLines] l WHERE l.[IDOrder] = Orders.[IDOrder]) AS [Do zrealizowania - wartość brutto],
    STUFF((SELECT N', ' + z.[Number] FROM [dbo].[DocumentRelations] r JOIN [dbo].[Orders] z ON z.[IDOrder] = r.[ID2] AND z.[IDOrderType] = r.[IDType2]
        WHERE r.[ID1] = Orders.[IDOrder] AND r.[IDType1] = Orders.[IDOrderType] AND r.[IDType2] = 14 FOR XML PATH('')), 1, 2, N'') AS [Powiązane ZD],
    STUFF((SELECT N', ' + z.[Number] FROM [dbo].[DocumentRelations] r JOIN [dbo].[Orders] z ON z.[IDOrder] = r.[ID1] AND z.[IDOrderType] = r.[IDType1]
        WHERE r.[ID2] = Orders.[IDOrder] AND r.[IDType2] = Orders.[IDOrderType] AND r.[IDType1] = 15 FOR XML PATH('')), 1, 2, N'') AS [Powiązane ZO],
    u.[NazwaUzytkownika] AS [Użytkownik],
    Orders.[Remarks] AS [Uwagi] @DEDICATED_Orders_ALL 
FROM [dbo].[Orders] Orders
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = Orders.[IDAccount]
LEFT JOIN [dbo].[OrderStatus] s ON s.[IDOrderStatus] = Orders.[IDOrderStatus]
LEFT JOIN [dbo].[Currencies] c ON c.[IDCurrency] = Orders.[IDCurrency]
LEFT JOIN [dbo].[CurrencyRates] cr ON cr.[IDCurrencyRate] = Orders.[IDCurrencyRate]
LEFT JOIN [dbo].[RodzajTransportu] t ON t.[IDRodzajuTransportu] = Orders.[IDTransport]
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = Orders.[IDUser]
WHERE Orders.[IDOrder] IN (@Orders)

-- Items on orders of a type in the period, per item, order and VAT rate: quantity, realized, left, net and
-- gross values. The order, the item, its unit and its figures come first: the window's grid shows a new layout's
-- first ten columns and starts the rest hidden.
SELECT t.[IDTowaru], o.[IDOrder], o.[Number] AS [Zamówienie], o.[Date] AS [Data], k.[Nazwa] AS [Kontrahent], t.[Nazwa] AS [Nazwa towaru],
    j.[Nazwa] AS [Jednostka],
    CAST(SUM(l.[Quantity]) AS decimal(18,4)) AS [Ilość],
    CAST(SUM([dbo].[OrderLineRealization](l.[IDOrderLine])) AS decimal(18,4)) AS [Zrealizowano],
    CAST(SUM([dbo].[OrderLineToBeRealised](l.[IDOrderLine])) AS decimal(18,4)) AS [Do zrealizowania],
    CAST(SUM(ROUND(l.[Quantity] * (ISNULL(l.[PriceNet], 0) - ISNULL(l.[Discount], 0)), 2)) AS decimal(18,2)) AS [Wartość Netto],
    CAST(SUM(ROUND(l.[Quantity] * (ISNULL(l.[PriceNet], 0) - ISNULL(l.[Discount], 0)) * (1 + ISNULL(v.[Rate], 0) / 100), 2)) AS decimal(18,2)) AS [Wartość Brutto],
    t.[KodKreskowy] AS [Kod kreskowy], v.[Name] AS [Stawka VAT],
    c.[ShortName] AS [Waluta], rt.[Nazwa] AS [Rodzaj transportu], o.[TransportNumber] AS [Numer transportu]
FROM [dbo].[OrderLines] l
JOIN [dbo].[Orders] o ON o.[IDOrder] = l.[IDOrder]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
LEFT JOIN [dbo].[VatRates] v ON v.[IDVatRate] = l.[IDVat]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = o.[IDAccount]
LEFT JOIN [dbo].[Currencies] c ON c.[IDCurrency] = o.[IDCurrency]
LEFT JOIN [dbo].[RodzajTransportu] rt ON rt.[IDRodzajuTransportu] = o.[IDTransport]
WHERE o.[IDOrderType] = @Type AND o.[Date] >= @DateFrom AND o.[Date] <= @DateTo
  AND (ISNULL(@Status, 0) <= 0 OR o.[IDOrderStatus] = @Status)
  AND (@IDItem IS NULL OR (t.[Nazwa] = @ItemName AND ISNULL(t.[KodKreskowy], N'') = ISNULL(@ItemCode, N'') AND ISNULL(j.[Nazwa], N'') = ISNULL(@ItemUnit, N'')))
  AND (@IDAccount IS NULL OR o.[IDAccount] = @IDAccount)
  AND (ISNULL(@WarehouseID, 0) <= 0 OR o.[IDWarehouse] = @WarehouseID)
  AND (@CurrencyID IS NULL OR @CurrencyID <= 0 OR o.[IDCurrency] = @CurrencyID)
  AND (@Transport IS NULL OR o.[IDTransport] = @Transport)
GROUP BY t.[IDTowaru], o.[IDOrder], o.[Number], o.[Date], k.[Nazwa], t.[Nazwa], t.[KodKreskowy], j.[Nazwa], v.[Name], c.[ShortName], rt.[Nazwa], o.[TransportNumber]

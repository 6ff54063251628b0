-- Base query of dedicated reports: lines of orders and offers.
SELECT l.[IDOrderLine], o.[IDOrder], o.[IDWarehouse] AS [IDMagazynu], mg.[Nazwa] AS [Magazyn], o.[Number] AS [Numer dokumentu], o.[Date] AS [Data],
    r.[Nazwa] AS [Rodzaj dokumentu], k.[Nazwa] AS [Kontrahent], t.[Nazwa] AS [Towar], t.[KodKreskowy] AS [Kod kreskowy],
    l.[Quantity] AS [Ilość], CAST([dbo].[OrderLineRealization](l.[IDOrderLine]) AS decimal(18,4)) AS [Zrealizowano],
    l.[PriceNet] AS [Cena netto], l.[PriceGross] AS [Cena brutto], v.[Name] AS [Stawka VAT],
    CAST(ROUND(l.[Quantity] * (ISNULL(l.[PriceNet], 0) - ISNULL(l.[Discount], 0)), 2) AS decimal(18,2)) AS [Wartość netto],
    l.[Remarks] AS [Uwagi] @DEDICATED_OrderLines_ALL_l 
FROM [dbo].[OrderLines] l
JOIN [dbo].[Orders] o ON o.[IDOrder] = l.[IDOrder]
JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = o.[IDOrderType]
LEFT JOIN [dbo].[Magazyn] mg ON mg.[IDMagazynu] = o.[IDWarehouse]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = o.[IDAccount]
LEFT JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
LEFT JOIN [dbo].[VatRates] v ON v.[IDVatRate] = l.[IDVat]

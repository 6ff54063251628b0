SELECT l.[IDOrderLine], o.[IDOrder], o.[IDWarehouse] AS [IDMagazynu], t.[IDTowaru],
       o.[Number] AS [Numer zamówienia], o.[Date] AS [Data], k.[Nazwa] AS [Kontrahent],
       t.[Nazwa] AS [Nazwa towaru], t.[KodKreskowy] AS [Kod kreskowy], l.[Quantity] AS [Ilość], j.[Nazwa] AS [Jednostka],
       l.[PriceNet] AS [Cena netto], l.[PriceGross] AS [Cena brutto], l.[Discount] AS [Rabat],
       [dbo].[OrderLineRealization](l.[IDOrderLine]) AS [Zrealizowano], l.[Remarks] AS [Uwagi] @DEDICATED_OrderLines_ALL_l 
FROM [dbo].[OrderLines] l
JOIN [dbo].[Orders] o ON o.[IDOrder] = l.[IDOrder]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = o.[IDAccount]
LEFT JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]

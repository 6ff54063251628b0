-- Base query of dedicated reports: orders and offers.
SELECT o.[IDOrder], o.[IDWarehouse] AS [IDMagazynu], mg.[Nazwa] AS [Magazyn], o.[Number] AS [Numer dokumentu], o.[Date] AS [Data],
    r.[Nazwa] AS [Rodzaj dokumentu], s.[Name] AS [Status], k.[Nazwa] AS [Kontrahent], k.[NIP],
    CAST([dbo].[OrderValue](o.[IDOrder], 1) AS decimal(18,2)) AS [Wartość netto],
    CAST([dbo].[OrderGrossValue](o.[IDOrder], 1) AS decimal(18,2)) AS [Wartość brutto],
    u.[NazwaUzytkownika] AS [Użytkownik], o.[Remarks] AS [Uwagi] @DEDICATED_Orders_ALL_o 
FROM [dbo].[Orders] o
JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = o.[IDOrderType]
LEFT JOIN [dbo].[OrderStatus] s ON s.[IDOrderStatus] = o.[IDOrderStatus]
LEFT JOIN [dbo].[Magazyn] mg ON mg.[IDMagazynu] = o.[IDWarehouse]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = o.[IDAccount]
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = o.[IDUser]

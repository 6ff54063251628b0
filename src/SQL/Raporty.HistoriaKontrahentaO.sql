-- Orders and offers of the contractor in the current warehouse.
SELECT o.[IDOrder] AS [IDRuchuMagazynowego], o.[Number] AS [Numer dokumentu], o.[Date] AS [Data], r.[Nazwa] AS [Rodzaj dokumentu],
    s.[Name] AS [Status],
    CAST([dbo].[OrderValue](o.[IDOrder], 1) AS decimal(18,2)) AS [Wartość dokumentu],
    u.[NazwaUzytkownika] AS [Użytkownik], o.[Remarks] AS [Uwagi]
FROM [dbo].[Orders] o
JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = o.[IDOrderType]
LEFT JOIN [dbo].[OrderStatus] s ON s.[IDOrderStatus] = o.[IDOrderStatus]
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = o.[IDUser]
WHERE o.[IDAccount] = @IDKontrahenta AND o.[IDWarehouse] = @IDMagazynu

SELECT CAST(o.[IDOrderType] AS bigint) * 10000000 + o.[IDOrder] AS [ID],
    o.[IDOrder], o.[Number] AS [Nr Dokumentu], o.[Date] AS [Data], r.[Nazwa] AS [Rodzaj dokumentu],
    k.[Nazwa] AS [Kontrahent], k.[NIP], s.[Name] AS [Status],
    CAST([dbo].[OrderValue](o.[IDOrder], 1) AS decimal(18,2)) AS [Wartość Dokumentu],
    CAST([dbo].[OrderGrossValue](o.[IDOrder], 1) AS decimal(18,2)) AS [Wartość Brutto],
    CAST(NULL AS decimal(18,2)) AS [Wartość Zakupu],
    gk.[Nazwa] AS [Grupa kosztów], u.[NazwaUzytkownika] AS [Użytkownik], o.[Remarks] AS [Uwagi]
FROM [dbo].[Orders] o
JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = o.[IDOrderType]
LEFT JOIN [dbo].[OrderStatus] s ON s.[IDOrderStatus] = o.[IDOrderStatus]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = o.[IDAccount]
LEFT JOIN [dbo].[GrupyKosztow] gk ON gk.[IDGrupyKosztow] = o.[IDCostType]
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = o.[IDUser]
WHERE o.[IDWarehouse] = @IDMagazynu
  AND (o.[IDOrderType] = @IDRodzajuRuchuMagazynowego OR r.[IDParent] = @IDRodzajuRuchuMagazynowego)
  AND (@IDKontrahenta IS NULL OR o.[IDAccount] = @IDKontrahenta)
  AND o.[Date] >= @dataMin AND o.[Date] <= @dataMax

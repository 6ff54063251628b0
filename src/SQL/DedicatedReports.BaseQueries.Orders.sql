SELECT o.[IDOrder], o.[IDWarehouse] AS [IDMagazynu], o.[Number] AS [Numer], r.[Nazwa] AS [Rodzaj zamówienia], o.[Date] AS [Data],
       k.[Nazwa] AS [Kontrahent], k.[NIP] AS [NIP kontrahenta], c.[ShortName] AS [Waluta],
       [dbo].[OrderValue](o.[IDOrder], 0) AS [Wartość netto], [dbo].[OrderGrossValue](o.[IDOrder], 0) AS [Wartość brutto],
       u.[NazwaUzytkownika] AS [Użytkownik], o.[Remarks] AS [Uwagi] @DEDICATED_Orders_ALL_o 
FROM [dbo].[Orders] o
LEFT JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = o.[IDOrderType]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = o.[IDAccount]
LEFT JOIN [dbo].[Currencies] c ON c.[IDCurrency] = o.[IDCurrency]
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = o.[IDUser]

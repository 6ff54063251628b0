SELECT b.[IDBiblioteki], b.[NazwaBiblioteki] AS [Nazwa biblioteki], b.[KodBiblioteki] AS [Kod biblioteki],
       [dbo].[LibAmountOnStock](b.[IDBiblioteki]) AS [Ilość na stanie],
       ISNULL((SELECT SUM(eb.[Ilosc] * ISNULL(eb.[CenaZakupu], t.[CenaZakupu])) FROM [dbo].[ElementBiblioteki] eb
               JOIN [dbo].[Towar] t ON t.[IDTowaru] = eb.[IDTowaru] WHERE eb.[IDBiblioteki] = b.[IDBiblioteki]), 0) AS [Cena zakupu],
       [dbo].[LibSellPrice](b.[IDBiblioteki]) AS [Cena sprzedaży],
       ISNULL((SELECT SUM(eb.[Ilosc] * ISNULL(eb.[Cena], 0)) FROM [dbo].[ElementBiblioteki] eb WHERE eb.[IDBiblioteki] = b.[IDBiblioteki]), 0) AS [Wartość razem],
       wl.[LocationCode] AS [Kod lokalizacji], wl.[LocationName] AS [Nazwa lokalizacji] @DEDICATED_Biblioteka_ALL_b 
FROM [dbo].[Biblioteka] b
LEFT JOIN [dbo].[WarehouseLocations] wl ON wl.[IDWarehouseLocation] = b.[IDWarehouseLocation]
WHERE b.[IDMagazynu] = @IDMagazynu AND ISNULL(b.[Archiwum], 0) = @Archive

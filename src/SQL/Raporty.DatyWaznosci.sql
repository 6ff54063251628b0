-- Deliveries on stock in the user's warehouses whose expiry date falls within @Expiration days. The item, its expiry
-- date and what is left of it come first: the window's grid shows a new layout's first ten columns and starts the rest hidden.
SELECT m.[IDRuchuMagazynowego], t.[Nazwa], s.[DataWaznosci] AS [Data ważności],
    CAST(s.[ilosc] AS decimal(18,4)) AS [Stan], s.[CenaJednostkowa] AS [Cena jednostkowa],
    CAST(s.[ilosc] * ISNULL(s.[CenaJednostkowa], 0) AS decimal(18,2)) AS [Wartość],
    mg.[Nazwa] AS [Magazyn], s.[NrDokumentu] AS [Nr dokumentu], s.[DataDokumentu] AS [Data dokumentu], s.[NumerSerii] AS [Numer serii],
    l.[LocationName] AS [Nazwa lokalizacji], l.[LocationCode] AS [Kod lokalizacji], t.[KodKreskowy] AS [Kod kreskowy], g.[Nazwa] AS [Grupa]
FROM [dbo].[StanySzczegolowo](GETDATE()) s
JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = s.[IDElementuPZ]
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = s.[IDTowaru]
JOIN [dbo].[Magazyn] mg ON mg.[IDMagazynu] = s.[IDMagazynu]
JOIN [dbo].[UprawnieniaDoMagazynow] ud ON ud.[IDMagazynu] = s.[IDMagazynu] AND ud.[IDUzytkownika] = @IDUzytkownika AND ud.[Uprawniony] = 1
LEFT JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = t.[IDGrupyTowarow]
LEFT JOIN [dbo].[WarehouseLocations] l ON l.[IDWarehouseLocation] = s.[IDWarehouseLocation]
WHERE s.[ilosc] > 0 AND s.[DataWaznosci] IS NOT NULL AND s.[DataWaznosci] <= DATEADD(day, @Expiration, GETDATE())
  AND (ISNULL(@IDGrupyTowarow, 0) = 0 OR t.[IDGrupyTowarow] = @IDGrupyTowarow)

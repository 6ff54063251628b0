SELECT s.[IDSerialNumber], s.[Number] AS [Numer seryjny], t.[Nazwa] AS [Towar], t.[KodKreskowy] AS [Kod kreskowy],
       m.[NrDokumentu] AS [Dokument dostawy], m.[Data] AS [Data dostawy], k.[Nazwa] AS [Kontrahent], w.[Nazwa] AS [Magazyn],
       d.[NumerSerii] AS [Numer serii], wl.[LocationCode] AS [Kod lokalizacji dostawy], wl.[LocationName] AS [Nazwa lokalizacji dostawy],
       m.[IDRuchuMagazynowego], e.[IDTowaru]
FROM [dbo].[SerialNumbers] s
JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = s.[IDElementuRuchuMagazynowego]
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
LEFT JOIN [dbo].[ElementRuchuMagazynowego] d ON d.[IDElementuRuchuMagazynowego] = e.[IDElementuRuchuMagazynowego]
LEFT JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = m.[IDKontrahenta]
LEFT JOIN [dbo].[Magazyn] w ON w.[IDMagazynu] = m.[IDMagazynu]
LEFT JOIN [dbo].[WarehouseLocations] wl ON wl.[IDWarehouseLocation] = e.[IDWarehouseLocation]
WHERE m.[Operator] = 1 AND e.[Ilosc] > 0
  AND (@AllWarehouses = 1 OR m.[IDMagazynu] = @WarehouseID)
  AND (@ArticleID IS NULL OR e.[IDTowaru] = @ArticleID)
  AND (@ArticleName IS NULL OR @ArticleName = N'' OR t.[Nazwa] LIKE N'%' + @ArticleName + N'%')
  AND (@ArticleCode IS NULL OR @ArticleCode = N'' OR t.[KodKreskowy] LIKE N'%' + @ArticleCode + N'%')
  AND (@AccountID IS NULL OR m.[IDKontrahenta] = @AccountID)
  AND (@ItemGroup IS NULL OR t.[IDGrupyTowarow] = @ItemGroup)
  AND (@DocID IS NULL OR m.[IDRuchuMagazynowego] = @DocID)
  AND (@OnStock = 0 OR ISNULL((SELECT SUM(k2.[Cnt]) FROM [dbo].[SNStock]('9999-12-31') k2
                               WHERE k2.[Number] = s.[Number] AND k2.[IDMagazynu] = m.[IDMagazynu]
                                 AND (@IsGlobalUniqieness = 1 OR k2.[IDTowaru] = e.[IDTowaru])), 0) > 0)

SELECT e.[IDElementuRuchuMagazynowego], e.[NumerSerii] AS [Numer serii], e.[DataWaznosci] AS [Data ważności], t.[Nazwa] AS [Towar],
       m.[NrDokumentu] AS [Dostawa], m.[Data] AS [Data dostawy], k.[Nazwa] AS [Kontrahent], e.[Ilosc] AS [Ilość],
       e.[Ilosc] - ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] = e.[IDElementuRuchuMagazynowego]), 0) AS [Na stanie]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = m.[IDKontrahenta]
WHERE m.[IDMagazynu] = @WarehouseID AND m.[Operator] = 1 AND e.[Ilosc] > 0 AND ISNULL(e.[NumerSerii], N'') <> N''
  AND (ISNULL(@IDGrupyTowarow, 0) <= 0 OR t.[IDGrupyTowarow] = @IDGrupyTowarow)
  AND (@ArticleID IS NULL OR e.[IDTowaru] = @ArticleID)
  AND (@DocID IS NULL OR m.[IDRuchuMagazynowego] = @DocID)
  AND (@AccountID IS NULL OR m.[IDKontrahenta] = @AccountID)
  AND (ISNULL(@OnStock, 0) = 0 OR e.[Ilosc] > ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] = e.[IDElementuRuchuMagazynowego]), 0))

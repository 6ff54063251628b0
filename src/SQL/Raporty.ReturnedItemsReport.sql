-- Items returned from rentals (ZW) in the chosen warehouses (@MagIDs; NULL: all) in the period, with the
-- rental units counted and the gross value charged.
SELECT MIN(t.[IDTowaru]) AS [IDTowaru], t.[Nazwa] AS [Towar], t.[KodKreskowy] AS [Kod kreskowy], j.[Nazwa] AS [Jednostka], g.[Nazwa] AS [Grupa],
    CAST(SUM(r.[Amount]) AS decimal(18,4)) AS [Ilość zwrócona],
    CAST(SUM(ISNULL(r.[DeclaredUnitsCount], 0) * r.[Amount]) AS decimal(18,4)) AS [Ilość jednostek],
    CAST(SUM(ROUND(ISNULL(r.[DeclaredUnitsCount], 0) * r.[Amount] * ISNULL(rl.[PriceGross], 0), 2)) AS decimal(18,2)) AS [Suma brutto]
FROM [dbo].[RentalElementsRelations] r
JOIN [dbo].[ElementRuchuMagazynowego] we ON we.[IDElementuRuchuMagazynowego] = r.[IDRentElement]
JOIN [dbo].[ElementRuchuMagazynowego] ze ON ze.[IDElementuRuchuMagazynowego] = r.[IDReturnElement]
JOIN [dbo].[RuchMagazynowy] zm ON zm.[IDRuchuMagazynowego] = ze.[IDRuchuMagazynowego]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = we.[IDTowaru]
LEFT JOIN [dbo].[RentalDocumentLines] rl ON rl.[IDRelatedDocumentLine] = we.[IDElementuRuchuMagazynowego]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
LEFT JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = t.[IDGrupyTowarow]
WHERE zm.[Data] >= @DateFrom AND zm.[Data] <= @DateTo
  AND (zm.[IDMagazynu] IN (@MagIDs) OR COALESCE(@MagIDs, NULL) IS NULL)
  AND (@ItemID IS NULL OR @ItemName IS NOT NULL AND t.[Nazwa] = @ItemName AND ISNULL(t.[KodKreskowy], N'') = ISNULL(@ItemCode, N'') AND ISNULL(j.[Nazwa], N'') = ISNULL(@ItemUnit, N''))
  AND (@GroupName IS NULL OR g.[Nazwa] = @GroupName)
GROUP BY t.[Nazwa], t.[KodKreskowy], j.[Nazwa], g.[Nazwa]

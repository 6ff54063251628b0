-- Items returned from rentals (ZW) in the chosen warehouses (@MagIDs; NULL: all) in the period, with the
-- rental units counted (declared, else from the rental's start to the return, as the invoice counts them) and
-- the gross value charged.
SELECT MIN(t.[IDTowaru]) AS [IDTowaru], t.[Nazwa] AS [Towar], t.[KodKreskowy] AS [Kod kreskowy], j.[Nazwa] AS [Jednostka], g.[Nazwa] AS [Grupa],
    CAST(SUM(r.[Amount]) AS decimal(18,4)) AS [Ilość zwrócona],
    CAST(SUM(n.[Units] * r.[Amount]) AS decimal(18,4)) AS [Ilość jednostek],
    CAST(SUM(ROUND(n.[Units] * r.[Amount] * ISNULL(rl.[PriceGross], 0), 2)) AS decimal(18,2)) AS [Suma brutto]
FROM [dbo].[RentalElementsRelations] r
JOIN [dbo].[ElementRuchuMagazynowego] we ON we.[IDElementuRuchuMagazynowego] = r.[IDRentElement]
JOIN [dbo].[ElementRuchuMagazynowego] ze ON ze.[IDElementuRuchuMagazynowego] = r.[IDReturnElement]
JOIN [dbo].[RuchMagazynowy] zm ON zm.[IDRuchuMagazynowego] = ze.[IDRuchuMagazynowego]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = we.[IDTowaru]
LEFT JOIN [dbo].[RentalDocumentLines] rl ON rl.[IDRelatedDocumentLine] = we.[IDElementuRuchuMagazynowego]
JOIN [dbo].[RuchMagazynowy] wm ON wm.[IDRuchuMagazynowego] = we.[IDRuchuMagazynowego]
LEFT JOIN [dbo].[RentalDocuments] wd ON wd.[IDDocument] = wm.[IDRuchuMagazynowego]
LEFT JOIN [dbo].[RentalDocuments] zd ON zd.[IDDocument] = zm.[IDRuchuMagazynowego]
LEFT JOIN [dbo].[RentalUnits] u ON u.[IDRentalUnit] = rl.[IDRentalUnit]
CROSS APPLY (SELECT TOP 1 CASE WHEN r.[DeclaredUnitsCount] IS NOT NULL THEN r.[DeclaredUnitsCount] WHEN ISNULL(u.[Minutes], 0) <= 0 THEN 1
    WHEN ISNULL(u.[FullUnits], 0) <> 0 THEN CAST(DATEDIFF(minute, ISNULL(wd.[DateFrom], wm.[Data]), ISNULL(zd.[DateTo], zm.[Data])) / u.[Minutes] AS decimal(18,4))
    ELSE CEILING(CAST(DATEDIFF(minute, ISNULL(wd.[DateFrom], wm.[Data]), ISNULL(zd.[DateTo], zm.[Data])) AS decimal(18,4)) / u.[Minutes]) END AS [Units]) n
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
LEFT JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = t.[IDGrupyTowarow]
WHERE zm.[Data] >= @DateFrom AND zm.[Data] <= @DateTo
  AND (zm.[IDMagazynu] IN (@MagIDs) OR COALESCE(@MagIDs, NULL) IS NULL)
  AND (@ItemID IS NULL OR @ItemName IS NOT NULL AND t.[Nazwa] = @ItemName AND ISNULL(t.[KodKreskowy], N'') = ISNULL(@ItemCode, N'') AND ISNULL(j.[Nazwa], N'') = ISNULL(@ItemUnit, N''))
  AND (@GroupName IS NULL OR g.[Nazwa] = @GroupName)
GROUP BY t.[Nazwa], t.[KodKreskowy], j.[Nazwa], g.[Nazwa]

SELECT i.[IDPriceListItem], t.[IDTowaru],
       CASE WHEN i.[IsItemGroup] = 1 THEN g.[Nazwa] ELSE t.[Nazwa] END AS [Nazwa],
       t.[KodKreskowy] AS [Kod kreskowy], CASE WHEN i.[IsItemGroup] = 1 THEN g.[Nazwa] ELSE tg.[Nazwa] END AS [Grupa towarowa],
       m.[Nazwa] AS [Magazyn], i.[Price] AS [Cena], i.[Discount] AS [Rabat %],
       t.[CenaSprzedazy] AS [Cena z kartoteki], i.[Remarks] AS [Uwagi]
FROM [dbo].[PriceListItems] i
LEFT JOIN [dbo].[Towar] t ON t.[IDTowaru] = i.[IDItem] AND ISNULL(i.[IsItemGroup], 0) = 0
LEFT JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = i.[IDItemGroup]
LEFT JOIN [dbo].[GrupyTowarow] tg ON tg.[IDGrupyTowarow] = t.[IDGrupyTowarow]
LEFT JOIN [dbo].[Magazyn] m ON m.[IDMagazynu] = ISNULL(t.[IDMagazynu], g.[IDMagazynu])
WHERE i.[IDPriceList] = @ID
  AND (@WarehouseID IS NULL OR ISNULL(t.[IDMagazynu], g.[IDMagazynu]) = @WarehouseID OR (t.[IDTowaru] IS NULL AND g.[IDMagazynu] IS NULL))

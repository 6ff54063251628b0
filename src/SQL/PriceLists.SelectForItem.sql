SELECT TOP 100 PERCENT i.[IDPriceListItem], p.[IDPriceList], p.[Name] AS [Cennik],
       CASE ISNULL(p.[PricesType], 0)
           WHEN 0 THEN CASE WHEN @Lang = N'EN' THEN N'Sale' ELSE N'Sprzedaż' END
           WHEN 1 THEN CASE WHEN @Lang = N'EN' THEN N'Rental' ELSE N'Wypożyczalnia' END
           WHEN 2 THEN CASE WHEN @Lang = N'EN' THEN N'Purchase' ELSE N'Zakup' END
           ELSE N'' END AS [Typ],
       CASE WHEN i.[IsItemGroup] = 1 THEN g.[Nazwa] ELSE NULL END AS [Grupa towarowa],
       i.[Price] AS [Cena], i.[Discount] AS [Rabat %],
       CASE WHEN ISNULL(p.[IsNet], 0) = 1 THEN CASE WHEN @Lang = N'EN' THEN N'Net' ELSE N'Netto' END
            ELSE CASE WHEN @Lang = N'EN' THEN N'Gross' ELSE N'Brutto' END END AS [Ceny],
       c.[ShortName] AS [Waluta], i.[Remarks] AS [Uwagi]
FROM [dbo].[PriceListItems] i
JOIN [dbo].[PriceLists] p ON p.[IDPriceList] = i.[IDPriceList]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = @ItemID
LEFT JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = i.[IDItemGroup]
LEFT JOIN [dbo].[Currencies] c ON c.[IDCurrency] = p.[IDCurrency]
WHERE (ISNULL(i.[IsItemGroup], 0) = 0 AND i.[IDItem] = @ItemID) OR (i.[IsItemGroup] = 1 AND i.[IDItemGroup] = t.[IDGrupyTowarow])
ORDER BY p.[Name]

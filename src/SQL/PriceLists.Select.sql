SELECT p.[IDPriceList], p.[Name] AS [Nazwa],
       CASE ISNULL(p.[PricesType], 0)
           WHEN 0 THEN CASE WHEN @Lang = N'EN' THEN N'Sale' ELSE N'Sprzedaż' END
           WHEN 1 THEN CASE WHEN @Lang = N'EN' THEN N'Rental' ELSE N'Wypożyczalnia' END
           WHEN 2 THEN CASE WHEN @Lang = N'EN' THEN N'Purchase' ELSE N'Zakup' END
           ELSE N'' END AS [Typ],
       CASE WHEN ISNULL(p.[IsNet], 0) = 1 THEN CASE WHEN @Lang = N'EN' THEN N'Net' ELSE N'Netto' END
            ELSE CASE WHEN @Lang = N'EN' THEN N'Gross' ELSE N'Brutto' END END AS [Ceny],
       c.[ShortName] AS [Waluta],
       (SELECT COUNT(*) FROM [dbo].[PriceListItems] i WHERE i.[IDPriceList] = p.[IDPriceList]) AS [Liczba pozycji],
       (SELECT COUNT(*) FROM [dbo].[Kontrahent] k WHERE k.[IDPriceList] = p.[IDPriceList]) AS [Liczba kontrahentów]
FROM [dbo].[PriceLists] p
LEFT JOIN [dbo].[Currencies] c ON c.[IDCurrency] = p.[IDCurrency]

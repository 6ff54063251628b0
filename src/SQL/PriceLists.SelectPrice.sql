-- Price of the item on the list: its own row before its group's row; a row given as a discount takes
-- it off the item's card price (purchase price on purchase lists). -1: the item is not on the list.
SELECT ISNULL((
    SELECT TOP 1 CASE WHEN ISNULL(i.[PriceAsDiscount], 0) = 1 OR i.[Price] IS NULL
                      THEN ROUND(CASE WHEN ISNULL(p.[PricesType], 0) = 2 THEN ISNULL(t.[CenaZakupu], 0) ELSE ISNULL(t.[CenaSprzedazy], 0) END
                                 * (100 - ISNULL(i.[Discount], 0)) / 100, 4)
                      ELSE i.[Price] END
    FROM [dbo].[PriceListItems] i
    JOIN [dbo].[PriceLists] p ON p.[IDPriceList] = i.[IDPriceList]
    JOIN [dbo].[Towar] t ON t.[IDTowaru] = @ItemID
    WHERE i.[IDPriceList] = @ID
      AND ((ISNULL(i.[IsItemGroup], 0) = 0 AND i.[IDItem] = @ItemID) OR (i.[IsItemGroup] = 1 AND i.[IDItemGroup] = t.[IDGrupyTowarow]))
    ORDER BY ISNULL(i.[IsItemGroup], 0), i.[IDPriceListItem]), -1)

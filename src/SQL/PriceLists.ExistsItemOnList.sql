SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[PriceListItems]
                         WHERE [IDPriceList] = @PriceListID
                           AND ((ISNULL([IsItemGroup], 0) = 0 AND [IDItem] = @ItemID)
                                OR (@GroupID IS NOT NULL AND [IsItemGroup] = 1 AND [IDItemGroup] = @GroupID))) THEN 1 ELSE 0 END;

DELETE FROM [dbo].[DiscountItems]
WHERE [IDDiscount] = @IDDiscount AND NOT EXISTS (SELECT 1 FROM [dbo].[Towar] t WHERE t.[IDTowaru] = [DiscountItems].[IDItem]);

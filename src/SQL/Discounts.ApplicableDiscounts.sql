-- Lines of the documents @SrcDocIDs (the code puts in a list of IDs) that a discount in force on the
-- document date covers for the document's account.
SELECT COUNT(*)
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
WHERE m.[IDRuchuMagazynowego] IN (@SrcDocIDs)
  AND EXISTS (SELECT 1 FROM [dbo].[Discounts] d
              WHERE (d.[StartDate] IS NULL OR d.[StartDate] <= m.[Data])
                AND (d.[EndDate] IS NULL OR d.[EndDate] >= CAST(CONVERT(date, m.[Data]) AS datetime))
                AND (ISNULL(d.[AllItems], 0) = 1 OR EXISTS (SELECT 1 FROM [dbo].[DiscountItems] di WHERE di.[IDDiscount] = d.[IDDiscount] AND di.[IDItem] = e.[IDTowaru]))
                AND (ISNULL(d.[AllAccounts], 0) = 1
                     OR EXISTS (SELECT 1 FROM [dbo].[DiscountAccounts] da WHERE da.[IDDiscount] = d.[IDDiscount] AND da.[IDAccount] = m.[IDKontrahenta])
                     OR EXISTS (SELECT 1 FROM [dbo].[Kontrahent] k WHERE k.[IDKontrahenta] = m.[IDKontrahenta] AND k.[IDDiscount] = d.[IDDiscount])))

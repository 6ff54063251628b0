-- Number of links between deliveries and issues of the item where the two lines are of different items.
SELECT COUNT(*) FROM [dbo].[ZaleznosciPZWZ] z
JOIN [dbo].[ElementRuchuMagazynowego] p ON p.[IDElementuRuchuMagazynowego] = z.[IDElementuPZ]
JOIN [dbo].[ElementRuchuMagazynowego] w ON w.[IDElementuRuchuMagazynowego] = z.[IDElementuWZ]
WHERE (p.[IDTowaru] = @ItemID OR w.[IDTowaru] = @ItemID) AND ISNULL(p.[IDTowaru], -1) <> ISNULL(w.[IDTowaru], -1)

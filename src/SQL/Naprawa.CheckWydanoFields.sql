-- Number of the item's deliveries whose "issued" field differs from what their links to issues carry.
SELECT COUNT(*) FROM [dbo].[ElementRuchuMagazynowego] d
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = d.[IDRuchuMagazynowego]
WHERE d.[IDTowaru] = @IDTowaru AND m.[Operator] = 1 AND d.[Ilosc] > 0
  AND ISNULL(d.[Wydano], 0) <> ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] = d.[IDElementuRuchuMagazynowego]), 0)

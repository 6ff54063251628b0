-- Sets every delivery's "issued" field to what its links to issues carry.
UPDATE d SET [Wydano] = ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] = d.[IDElementuRuchuMagazynowego]), 0)
FROM [dbo].[ElementRuchuMagazynowego] d
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = d.[IDRuchuMagazynowego]
WHERE m.[Operator] = 1 AND d.[Ilosc] > 0
  AND ISNULL(d.[Wydano], 0) <> ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] = d.[IDElementuRuchuMagazynowego]), 0)

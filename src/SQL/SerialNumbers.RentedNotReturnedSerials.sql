SELECT s.[Number]
FROM [dbo].[SerialNumbers] s
JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = s.[IDElementuRuchuMagazynowego]
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
WHERE m.[IDRodzajuRuchuMagazynowego] IN (25, 26) AND m.[IDMagazynu] = @WarehouseID AND m.[Data] <= @DocDate
  AND (@ItemID IS NULL OR e.[IDTowaru] = @ItemID)
GROUP BY s.[Number]
HAVING SUM(CASE WHEN m.[IDRodzajuRuchuMagazynowego] = 25 THEN 1 ELSE -1 END) > 0

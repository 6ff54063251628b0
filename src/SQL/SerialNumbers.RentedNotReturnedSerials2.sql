SELECT s.[Number]
FROM [dbo].[SerialNumbers] s
WHERE s.[IDElementuRuchuMagazynowego] = @RentElementID
  AND NOT EXISTS (SELECT 1 FROM [dbo].[SerialNumbers] r
                  JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = r.[IDElementuRuchuMagazynowego]
                  JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
                  WHERE r.[Number] = s.[Number] AND m.[IDRodzajuRuchuMagazynowego] = 26 AND e.[IDRodzic] = @RentElementID)

DECLARE @Deleted int;
DELETE FROM [dbo].[ElementRuchuMagazynowego]
WHERE [IDRuchuMagazynowego] IN (SELECT m.[IDRuchuMagazynowego] FROM [dbo].[RuchMagazynowy] m
                                WHERE m.[IDRodzajuRuchuMagazynowego] = 9
                                  AND NOT EXISTS (SELECT 1 FROM [dbo].[Magazyn] w WHERE w.[IDMagazynu] = m.[IDMagazynu]));
DELETE FROM [dbo].[RuchMagazynowy]
WHERE [IDRodzajuRuchuMagazynowego] = 9
  AND NOT EXISTS (SELECT 1 FROM [dbo].[Magazyn] w WHERE w.[IDMagazynu] = [RuchMagazynowy].[IDMagazynu]);
SET @Deleted = @@ROWCOUNT;
DELETE FROM [dbo].[PrzesunieciaMM]
WHERE NOT EXISTS (SELECT 1 FROM [dbo].[RuchMagazynowy] m WHERE m.[IDRuchuMagazynowego] = [PrzesunieciaMM].[IDRuchuMagazynowegoZ])
   OR NOT EXISTS (SELECT 1 FROM [dbo].[RuchMagazynowy] m WHERE m.[IDRuchuMagazynowego] = [PrzesunieciaMM].[IDRuchuMagazynowegoDo]);
SELECT @Deleted

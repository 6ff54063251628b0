DELETE FROM [dbo].[ZaleznosciPZWZ]
WHERE NOT EXISTS (SELECT 1 FROM [dbo].[ElementRuchuMagazynowego] e WHERE e.[IDElementuRuchuMagazynowego] = [ZaleznosciPZWZ].[IDElementuPZ])
   OR NOT EXISTS (SELECT 1 FROM [dbo].[ElementRuchuMagazynowego] e WHERE e.[IDElementuRuchuMagazynowego] = [ZaleznosciPZWZ].[IDElementuWZ]);
SELECT @@ROWCOUNT

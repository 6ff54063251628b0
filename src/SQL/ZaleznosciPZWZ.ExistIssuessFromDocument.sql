SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[ZaleznosciPZWZ] z JOIN [dbo].[ElementRuchuMagazynowego] d ON d.[IDElementuRuchuMagazynowego] = z.[IDElementuPZ]
                         WHERE d.[IDRuchuMagazynowego] = @DocID) THEN 1 ELSE 0 END

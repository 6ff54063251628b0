SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[SerialNumbers] s JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = s.[IDElementuRuchuMagazynowego]
                         WHERE e.[IDRuchuMagazynowego] = @DocID) THEN 1 ELSE 0 END

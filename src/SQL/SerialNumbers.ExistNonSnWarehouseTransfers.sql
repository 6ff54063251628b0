SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[ElementRuchuMagazynowego] e
                         WHERE e.[IDTowaru] = @ID AND NOT EXISTS (SELECT 1 FROM [dbo].[SerialNumbers] s WHERE s.[IDElementuRuchuMagazynowego] = e.[IDElementuRuchuMagazynowego]))
       THEN 1 ELSE 0 END

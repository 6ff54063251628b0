SELECT COUNT(*) FROM [dbo].[ElementRuchuMagazynowego] e
WHERE e.[IDTowaru] = @ArticleID
  AND NOT EXISTS (SELECT 1 FROM [dbo].[SerialNumbers] s WHERE s.[IDElementuRuchuMagazynowego] = e.[IDElementuRuchuMagazynowego])

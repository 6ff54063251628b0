DELETE FROM [dbo].[ElementRuchuMagazynowego]
WHERE [IDRuchuMagazynowego] = @DocumentID AND [IDTowaru] = @ArticleID AND [IDElementuRuchuMagazynowego] <> @ElementID
  AND NOT EXISTS (SELECT 1 FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] = [ElementRuchuMagazynowego].[IDElementuRuchuMagazynowego])

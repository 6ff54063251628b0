SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[ElementBiblioteki]
                         WHERE [IDBiblioteki] = @LibID AND [IDTowaru] = @ArticleID AND [IDElementuBiblioteki] <> @ElementID) THEN 1 ELSE 0 END;

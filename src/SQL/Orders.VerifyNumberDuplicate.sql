SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[Orders] o
    WHERE o.[Number] = @Number AND o.[IDOrder] <> @DocID
      AND o.[IDOrderType] = (SELECT [IDOrderType] FROM [dbo].[Orders] WHERE [IDOrder] = @DocID)) THEN 1 ELSE 0 END

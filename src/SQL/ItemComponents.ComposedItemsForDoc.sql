SELECT DISTINCT l.@ItemIDColumn AS [IDItem]
FROM @DocumentLinesTable l
WHERE l.@DocumentIdColumn = @DocID
  AND EXISTS (SELECT 1 FROM [dbo].[ItemComponents] ic WHERE ic.[IDItem] = l.@ItemIDColumn)

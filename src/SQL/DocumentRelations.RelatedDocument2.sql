SELECT TOP 1 r.[ID] FROM (
    SELECT [ID2] AS [ID], [IDType2] AS [TypeID] FROM [dbo].[DocumentRelations] WHERE [ID1] = @DocID AND [IDType1] = @DocType
    UNION
    SELECT [ID1] AS [ID], [IDType1] AS [TypeID] FROM [dbo].[DocumentRelations] WHERE [ID2] = @DocID AND [IDType2] = @DocType
) r
WHERE r.[TypeID] IN (@SearchedDocTypes)
ORDER BY r.[ID]

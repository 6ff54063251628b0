SELECT [ID2] AS [ID], [IDType2] AS [Type] FROM [dbo].[DocumentRelations] WHERE [ID1] = @DocID AND [IDType1] = @DocType
UNION
SELECT [ID1] AS [ID], [IDType1] AS [Type] FROM [dbo].[DocumentRelations] WHERE [ID2] = @DocID AND [IDType2] = @DocType

SELECT CAST(ISNULL(SUM(ABS(e.[Ilosc])), 0) AS decimal(18,4))
FROM (SELECT [ID2] AS [ID] FROM [dbo].[DocumentRelations] WHERE [ID1] = @DocID AND [IDType1] = @DocType AND [IDType2] = @RelatedDocType
      UNION SELECT [ID1] FROM [dbo].[DocumentRelations] WHERE [ID2] = @DocID AND [IDType2] = @DocType AND [IDType1] = @RelatedDocType) r
JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDRuchuMagazynowego] = r.[ID]
WHERE e.[IDTowaru] = @ItemID AND r.[ID] <> ISNULL(@ExclDocID, -1)

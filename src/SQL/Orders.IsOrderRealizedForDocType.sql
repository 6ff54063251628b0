SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[DocumentRelations] r
    JOIN [dbo].[Orders] o ON o.[IDOrder] = r.[ID1] AND o.[IDOrderType] = r.[IDType1]
    WHERE r.[ID1] = @OrderID AND r.[IDType2] = @RealizationDocType) THEN 1 ELSE 0 END

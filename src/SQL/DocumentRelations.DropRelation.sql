DELETE FROM [dbo].[DocumentRelations]
WHERE ([ID1] = @IDDoc1 AND [IDType1] = @IDType1 AND [ID2] = @IDDoc2 AND [IDType2] = @IDType2)
   OR ([ID1] = @IDDoc2 AND [IDType1] = @IDType2 AND [ID2] = @IDDoc1 AND [IDType2] = @IDType1)

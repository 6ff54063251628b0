SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[DocumentRelations]
                         WHERE ([ID1] = @ID1 AND [IDType1] = @IDType1) OR ([ID2] = @ID1 AND [IDType2] = @IDType1)) THEN 1 ELSE 0 END

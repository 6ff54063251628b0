SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[DocumentRelations]
                         WHERE ([ID1] = @ID1 AND [IDType1] = @IDType1 AND [ID2] = @ID2 AND [IDType2] = @IDType2)
                            OR ([ID1] = @ID2 AND [IDType1] = @IDType2 AND [ID2] = @ID1 AND [IDType2] = @IDType1)) THEN 1 ELSE 0 END

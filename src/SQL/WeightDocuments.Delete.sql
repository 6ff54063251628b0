DECLARE @Type int;
SELECT @Type = [IDType] FROM [dbo].[WeightDocuments] WHERE [IDWeightDocument] = @ID;
DELETE FROM [dbo].[DocumentRelations] WHERE ([ID1] = @ID AND [IDType1] = @Type) OR ([ID2] = @ID AND [IDType2] = @Type);
DELETE FROM [dbo].[WeightDocumentLines] WHERE [IDWeightDocument] = @ID;
DELETE FROM [dbo].[WeightDocuments] WHERE [IDWeightDocument] = @ID;

DELETE FROM [dbo].[WeightDocumentLines] WHERE [IDWeightDocumentLine] = @ID

SELECT CAST(CASE WHEN ISNULL([Mode], 0) = 1 THEN 1 ELSE 0 END AS bit) FROM [dbo].[WeightDocuments] WHERE [IDWeightDocument] = @ID

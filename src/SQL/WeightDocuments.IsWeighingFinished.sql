SELECT CASE WHEN [ArrivalDate] IS NOT NULL AND [LeaveDate] IS NOT NULL AND ISNULL([WeightGross], 0) <> 0 AND ISNULL([WeightTare], 0) <> 0 THEN 1 ELSE 0 END
FROM [dbo].[WeightDocuments] WHERE [IDWeightDocument] = @ID

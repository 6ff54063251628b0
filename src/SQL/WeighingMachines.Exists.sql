SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[WeighingMachines] WHERE [Name] = @Name AND [IDWeighingMachine] <> @ExcludeID) THEN 1 ELSE 0 END

DELETE FROM [dbo].[WeighingMachines] WHERE [IDWeighingMachine] = @ID;

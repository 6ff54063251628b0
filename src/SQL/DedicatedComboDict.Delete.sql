DELETE FROM [dbo].[DedicatedComboDict] WHERE [IDDedicatedComboDict] = @ID;

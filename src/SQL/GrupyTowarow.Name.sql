SELECT [Nazwa] FROM [dbo].[GrupyTowarow] WHERE [IDGrupyTowarow] = @ID

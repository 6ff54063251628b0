SELECT [Nazwa] FROM [dbo].[GrupyKosztow] WHERE [IDGrupyKosztow] = @ID

SELECT [IDGrupyKosztow], [Nazwa] FROM [dbo].[GrupyKosztow] WHERE [IDMagazynu] = @IDMagazynu ORDER BY [Nazwa]

SELECT [IDGrupyTowarow], [Nazwa] FROM [dbo].[GrupyTowarow] WHERE [IDMagazynu] = @IDMagazynu ORDER BY [Nazwa]

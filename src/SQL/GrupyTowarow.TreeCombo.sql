SELECT [IDGrupyTowarow], [Nazwa], [IDRodzic] FROM [dbo].[GrupyTowarow] WHERE [IDMagazynu] = @IDMagazynu ORDER BY [Nazwa]

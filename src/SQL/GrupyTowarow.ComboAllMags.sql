SELECT MIN([IDGrupyTowarow]) AS [IDGrupyTowarow], [Nazwa] FROM [dbo].[GrupyTowarow] WHERE [IDMagazynu] IN (@MagIDs) GROUP BY [Nazwa] ORDER BY [Nazwa]

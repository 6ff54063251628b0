SELECT DISTINCT [Nazwa] AS [NazwaGrupy] FROM [dbo].[GrupyTowarow] WHERE @MagID = 0 OR [IDMagazynu] = @MagID ORDER BY [Nazwa]

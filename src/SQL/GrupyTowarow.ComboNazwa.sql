SELECT DISTINCT [Nazwa] AS [NazwaGrupy] FROM [dbo].[GrupyTowarow] ORDER BY [Nazwa]

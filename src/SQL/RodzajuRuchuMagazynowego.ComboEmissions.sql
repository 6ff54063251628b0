SELECT [IDRodzajuRuchuMagazynowego], [Nazwa] FROM [dbo].[RodzajRuchuMagazynowego] WHERE [Operator] = -1 ORDER BY [Nazwa]

SELECT [IDRodzajuRuchuMagazynowego], [Nazwa] FROM [dbo].[RodzajRuchuMagazynowego] WHERE [IDRodzajuRuchuMagazynowego] IN (1, 2, 3, 4, 10, 11) ORDER BY [Nazwa]

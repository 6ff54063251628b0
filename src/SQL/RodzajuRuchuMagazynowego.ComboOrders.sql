SELECT [IDRodzajuRuchuMagazynowego], [Nazwa] FROM [dbo].[RodzajRuchuMagazynowego] WHERE ISNULL([IDParent], [IDRodzajuRuchuMagazynowego]) IN (14, 15, 16) ORDER BY [Nazwa]

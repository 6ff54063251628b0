SELECT [IDRodzajuRuchuMagazynowego], [Nazwa] FROM [dbo].[RodzajRuchuMagazynowego] WHERE [TemplateTypeID] IN (3, 4, 5, 6, 7) ORDER BY [Nazwa]

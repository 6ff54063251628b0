SELECT [IDRodzajuRuchuMagazynowego], [Nazwa] FROM [dbo].[RodzajRuchuMagazynowego] WHERE [TemplateTypeID] IN (3, 5) ORDER BY [Nazwa]

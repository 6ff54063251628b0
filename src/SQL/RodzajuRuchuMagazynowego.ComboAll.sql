SELECT [IDRodzajuRuchuMagazynowego], [Nazwa] FROM [dbo].[RodzajRuchuMagazynowego] WHERE [TemplateTypeID] IN (3, 4) ORDER BY [Nazwa]

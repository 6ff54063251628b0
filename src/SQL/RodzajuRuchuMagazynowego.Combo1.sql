SELECT [IDRodzajuRuchuMagazynowego], [Nazwa] FROM [dbo].[RodzajRuchuMagazynowego] WHERE [TemplateTypeID] = 3 AND [Operator] <> 0 ORDER BY [Nazwa]

SELECT 0 AS [IDRodzajuRuchuMagazynowego], N' ' AS [Nazwa]
UNION ALL
SELECT [IDRodzajuRuchuMagazynowego], [Nazwa] FROM [dbo].[RodzajRuchuMagazynowego] WHERE [TemplateTypeID] IN (3, 4)

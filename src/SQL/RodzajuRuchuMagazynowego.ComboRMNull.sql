SELECT 0 AS [IDRodzajuRuchuMagazynowego], N' ' AS [Nazwa]
UNION ALL
SELECT [IDRodzajuRuchuMagazynowego], [Nazwa] FROM [dbo].[RodzajRuchuMagazynowego] WHERE [TemplateTypeID] IN (3, 4) AND [IDRodzajuRuchuMagazynowego] NOT IN (5, 7, 8, 27, 33)

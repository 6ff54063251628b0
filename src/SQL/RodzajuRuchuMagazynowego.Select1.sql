SELECT [IDRodzajuRuchuMagazynowego], [Nazwa], ISNULL([TranslatedName], [Nazwa]) AS [TranslatedName], CAST(ISNULL([IsAccountMandatory], 0) AS bit) AS [IsAccountMandatory]
FROM [dbo].[RodzajRuchuMagazynowego] WHERE ISNULL([AccountType], 0) <> 0 ORDER BY [Nazwa]

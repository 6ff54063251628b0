SELECT CAST(ISNULL([IsAccountMandatory], 0) AS bit) FROM [dbo].[RodzajRuchuMagazynowego] WHERE [IDRodzajuRuchuMagazynowego] = @ID

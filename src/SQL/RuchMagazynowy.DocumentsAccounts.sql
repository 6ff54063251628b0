SELECT COUNT(DISTINCT [IDKontrahenta]) FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] IN (@IDs)

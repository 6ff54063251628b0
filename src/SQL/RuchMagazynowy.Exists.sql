SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @ID) THEN 1 ELSE 0 END

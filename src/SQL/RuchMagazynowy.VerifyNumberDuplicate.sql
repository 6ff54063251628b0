SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[RuchMagazynowy] WHERE [NrDokumentu] = @Number AND [IDRuchuMagazynowego] NOT IN (@DocID)) THEN 1 ELSE 0 END

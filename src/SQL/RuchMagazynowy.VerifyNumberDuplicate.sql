SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[RuchMagazynowy] WHERE [NrDokumentu] = @Number AND [IDRuchuMagazynowego] NOT IN (@DocID)) THEN 0 ELSE 1 END

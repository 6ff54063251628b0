SELECT TOP 1 [IDRuchuMagazynowego] FROM [dbo].[RuchMagazynowy]
WHERE [NrDokumentu] = @DocNr AND [IDRuchuMagazynowego] <> @ExcludeID

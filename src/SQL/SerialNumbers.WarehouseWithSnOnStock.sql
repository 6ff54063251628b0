SELECT TOP 1 s.[IDMagazynu] FROM [dbo].[SNStock]('9999-12-31') s
WHERE s.[Number] = @Number AND s.[IDMagazynu] <> @MagID AND s.[Cnt] > 0

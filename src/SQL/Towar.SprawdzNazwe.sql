SELECT COUNT(*) FROM [dbo].[Towar] WHERE [Nazwa] = @Nazwa AND [IDTowaru] <> @ExcludeID AND [IDMagazynu] = @IdMagazynu

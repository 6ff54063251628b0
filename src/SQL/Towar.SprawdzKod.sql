SELECT ISNULL((SELECT TOP 1 [Nazwa] FROM [dbo].[Towar] WHERE [KodKreskowy] = @kod AND [IDTowaru] <> @ExcludeID AND [IDMagazynu] = @IdMagazynu ORDER BY [IDTowaru]), '')

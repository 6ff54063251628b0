SELECT ISNULL((SELECT TOP 1 [IDTowaru] FROM [dbo].[Towar] WHERE [KodKreskowy] = @Kod AND [IDMagazynu] = @IDMagazynu ORDER BY ISNULL([Archiwalny], 0), [IDTowaru]), 0)

SELECT [IDTowaru], [Nazwa], [KodKreskowy], [CenaSprzedazy], [Archiwalny] FROM [dbo].[Towar] WHERE [IDMagazynu] = @MagID

SELECT COUNT(*) FROM [dbo].[Towar] WHERE [KodKreskowy] = @Barcode AND [IDMagazynu] = @MagID AND [IDTowaru] <> @ID

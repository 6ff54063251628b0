SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[Towar] WHERE [KodKreskowy] = @Barcode AND [IDMagazynu] = @MagID AND [IDTowaru] <> @ID) THEN 0 ELSE 1 END

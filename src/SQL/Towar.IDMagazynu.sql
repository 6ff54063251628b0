SELECT [IDMagazynu] FROM [dbo].[Towar] WHERE [IDTowaru] = @IDTowaru

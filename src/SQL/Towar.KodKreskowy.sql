SELECT [KodKreskowy] FROM [dbo].[Towar] WHERE [IDTowaru] = @IDTowaru

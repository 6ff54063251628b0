SELECT [Nazwa] FROM [dbo].[Towar] WHERE [IDTowaru] = @IDTowaru

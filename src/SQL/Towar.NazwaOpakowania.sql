SELECT o.[Nazwa] FROM [dbo].[Towar] t JOIN [dbo].[Towar] o ON o.[IDTowaru] = t.[IDOpakowania] WHERE t.[IDTowaru] = @IDTowaru

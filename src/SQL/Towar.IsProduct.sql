SELECT ISNULL([Produkt], 0) FROM [dbo].[Towar] WHERE [IDTowaru] = @ArticleID

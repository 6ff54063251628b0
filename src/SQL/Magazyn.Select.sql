SELECT [IDMagazynu], [Nazwa], [Symbol], [Hidden], [NegativeStock] FROM [dbo].[Magazyn]

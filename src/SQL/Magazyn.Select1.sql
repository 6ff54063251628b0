SELECT [IDMagazynu], [Nazwa], [Symbol] FROM [dbo].[Magazyn] WHERE [IDMagazynu] = @IDMagazynu

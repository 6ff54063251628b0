SELECT [Nazwa] FROM [dbo].[Magazyn] WHERE [IDMagazynu] = @IDMagazynu

SELECT [Symbol] FROM [dbo].[Magazyn] WHERE [IDMagazynu] = @IDMagazynu

SELECT ISNULL((SELECT TOP 1 [IDMagazynu] FROM [dbo].[Magazyn] WHERE [Nazwa] = @Nazwa ORDER BY [IDMagazynu]), -1)

SELECT ISNULL((SELECT TOP 1 [IDMagazynu] FROM [dbo].[Magazyn] WHERE [Symbol] = @Symbol ORDER BY [IDMagazynu]), -1)

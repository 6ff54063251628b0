SELECT w.[Symbol] FROM [dbo].[RuchMagazynowy] m JOIN [dbo].[Magazyn] w ON w.[IDMagazynu] = m.[IDMagazynu]
WHERE m.[IDRuchuMagazynowego] = @IDRuchuMagazynowego

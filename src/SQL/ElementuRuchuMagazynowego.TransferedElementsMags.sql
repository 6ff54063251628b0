SELECT DISTINCT w.[Nazwa] FROM [dbo].[ElementRuchuMagazynowego] d
JOIN [dbo].[ElementRuchuMagazynowego] s ON s.[IDElementuRuchuMagazynowego] = d.[IDRodzic]
JOIN [dbo].[RuchMagazynowy] dm ON dm.[IDRuchuMagazynowego] = d.[IDRuchuMagazynowego]
JOIN [dbo].[Magazyn] w ON w.[IDMagazynu] = dm.[IDMagazynu]
WHERE s.[IDRuchuMagazynowego] = @DocID AND dm.[IDMagazynu] <> @MagID

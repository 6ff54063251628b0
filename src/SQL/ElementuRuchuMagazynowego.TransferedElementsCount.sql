SELECT COUNT(*) FROM [dbo].[ElementRuchuMagazynowego] d
JOIN [dbo].[ElementRuchuMagazynowego] s ON s.[IDElementuRuchuMagazynowego] = d.[IDRodzic]
JOIN [dbo].[RuchMagazynowy] dm ON dm.[IDRuchuMagazynowego] = d.[IDRuchuMagazynowego]
WHERE s.[IDRuchuMagazynowego] = @DocID AND dm.[IDMagazynu] = @MagID
  AND EXISTS (SELECT 1 FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] = d.[IDElementuRuchuMagazynowego])

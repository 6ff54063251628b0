SELECT TOP 1 b.[IDRuchuMagazynowego]
FROM [dbo].[RuchMagazynowy] b
WHERE b.[IDRodzajuRuchuMagazynowego] = 12
  AND b.[IDMagazynu] = (SELECT d.[IDMagazynu] FROM [dbo].[RuchMagazynowy] d WHERE d.[IDRuchuMagazynowego] = @DocID)
ORDER BY b.[Data], b.[IDRuchuMagazynowego]

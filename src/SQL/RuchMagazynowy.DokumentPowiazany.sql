SELECT TOP 1 m.[IDRuchuMagazynowego], m.[IDRodzajuRuchuMagazynowego]
FROM (SELECT [ID2] AS [ID] FROM [dbo].[DocumentRelations] WHERE [ID1] = @DocumentID AND [IDType1] = 5
      UNION SELECT [ID1] FROM [dbo].[DocumentRelations] WHERE [ID2] = @DocumentID AND [IDType2] = 5) r
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = r.[ID]
ORDER BY m.[IDRuchuMagazynowego] DESC

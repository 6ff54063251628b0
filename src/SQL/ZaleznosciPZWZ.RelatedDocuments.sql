SELECT DISTINCT m.[IDRuchuMagazynowego] AS [DocumentID], m.[IDRodzajuRuchuMagazynowego] AS [DocumentType] FROM (
    SELECT w.[IDRuchuMagazynowego] AS [DocID] FROM [dbo].[ZaleznosciPZWZ] z
    JOIN [dbo].[ElementRuchuMagazynowego] d ON d.[IDElementuRuchuMagazynowego] = z.[IDElementuPZ]
    JOIN [dbo].[ElementRuchuMagazynowego] w ON w.[IDElementuRuchuMagazynowego] = z.[IDElementuWZ]
    WHERE d.[IDRuchuMagazynowego] = @ID
    UNION
    SELECT d.[IDRuchuMagazynowego] FROM [dbo].[ZaleznosciPZWZ] z
    JOIN [dbo].[ElementRuchuMagazynowego] d ON d.[IDElementuRuchuMagazynowego] = z.[IDElementuPZ]
    JOIN [dbo].[ElementRuchuMagazynowego] w ON w.[IDElementuRuchuMagazynowego] = z.[IDElementuWZ]
    WHERE w.[IDRuchuMagazynowego] = @ID
) x JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = x.[DocID]
WHERE m.[IDRuchuMagazynowego] <> @ID

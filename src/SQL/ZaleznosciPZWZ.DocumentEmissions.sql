SELECT DISTINCT m.[NrDokumentu]
FROM [dbo].[ZaleznosciPZWZ] z
JOIN [dbo].[ElementRuchuMagazynowego] d ON d.[IDElementuRuchuMagazynowego] = z.[IDElementuPZ]
JOIN [dbo].[ElementRuchuMagazynowego] w ON w.[IDElementuRuchuMagazynowego] = z.[IDElementuWZ]
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = w.[IDRuchuMagazynowego]
WHERE d.[IDRuchuMagazynowego] = @DocID

SELECT w.[IDElementuRuchuMagazynowego], w.[IDRuchuMagazynowego], m.[IDRodzajuRuchuMagazynowego], m.[NrDokumentu], m.[Data], z.[Ilosc] AS [ilosc]
FROM [dbo].[ZaleznosciPZWZ] z
JOIN [dbo].[ElementRuchuMagazynowego] w ON w.[IDElementuRuchuMagazynowego] = z.[IDElementuWZ]
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = w.[IDRuchuMagazynowego]
WHERE z.[IDElementuPZ] = @ID

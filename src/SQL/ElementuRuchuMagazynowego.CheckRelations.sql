SELECT TOP 1 m.[NrDokumentu]
FROM [dbo].[ZaleznosciPZWZ] z
JOIN [dbo].[ElementRuchuMagazynowego] w ON w.[IDElementuRuchuMagazynowego] = z.[IDElementuWZ]
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = w.[IDRuchuMagazynowego]
WHERE z.[IDElementuPZ] = @IDElementuRuchuMagazynowego AND z.[Ilosc] > 0
ORDER BY m.[Data]

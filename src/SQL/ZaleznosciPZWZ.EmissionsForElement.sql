SELECT z.[Ilosc], m.[NrDokumentu], z.[IDElementuWZ], z.[IDElementuPZ]
FROM [dbo].[ZaleznosciPZWZ] z
JOIN [dbo].[ElementRuchuMagazynowego] w ON w.[IDElementuRuchuMagazynowego] = z.[IDElementuWZ]
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = w.[IDRuchuMagazynowego]
WHERE z.[IDElementuPZ] = @ElementID AND m.[Data] >= @Date

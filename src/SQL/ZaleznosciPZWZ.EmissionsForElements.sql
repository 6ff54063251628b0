SELECT z.[IDElementuPZ], z.[Ilosc], m.[NrDokumentu], z.[IDElementuWZ]
FROM [dbo].[ZaleznosciPZWZ] z
JOIN [dbo].[ElementRuchuMagazynowego] w ON w.[IDElementuRuchuMagazynowego] = z.[IDElementuWZ]
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = w.[IDRuchuMagazynowego]
WHERE z.[IDElementuPZ] IN (@ElementIDs) AND m.[Data] > @Date

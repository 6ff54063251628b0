SELECT z.[IDElementuPZ] AS [IDElementuRuchuMagazynowego], z.[Ilosc] AS [ilosc]
FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuWZ] = @IDElementuRuchuMagazynowego

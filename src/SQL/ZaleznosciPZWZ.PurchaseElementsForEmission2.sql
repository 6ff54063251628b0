SELECT z.[IDElementuPZ], z.[Ilosc] AS [ilosc], d.[CenaJednostkowa], d.[IDWarehouseLocation], d.[DataWaznosci], d.[NumerSerii]
FROM [dbo].[ZaleznosciPZWZ] z
JOIN [dbo].[ElementRuchuMagazynowego] d ON d.[IDElementuRuchuMagazynowego] = z.[IDElementuPZ]
WHERE z.[IDElementuWZ] = @EmissionID

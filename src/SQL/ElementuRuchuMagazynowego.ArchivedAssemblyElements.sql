SELECT e.[IDElementuRuchuMagazynowego], e.[IDRuchuMagazynowego], e.[IDTowaru], t.[Nazwa] AS [Nazwa], t.[KodKreskowy] AS [Kod kreskowy],
       CAST(ABS(e.[Ilosc]) AS decimal(18,4)) AS [Ilość], CAST(e.[CenaJednostkowa] AS decimal(18,4)) AS [Cena],
       CAST(ABS(e.[Ilosc]) * e.[CenaJednostkowa] AS decimal(18,2)) AS [Wartość], e.[Uwagi] AS [Uwagi]
FROM [dbo].[Archived_ElementRuchuMagazynowego] e
LEFT JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
WHERE e.[IDRuchuMagazynowego] = @RuchMagazynowy AND ((@IsProduct = 1 AND e.[Ilosc] > 0) OR (@IsProduct = 0 AND e.[Ilosc] < 0))

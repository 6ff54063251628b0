SELECT t.[Nazwa], e.[Ilosc] AS [ilosc]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
WHERE e.[IDRuchuMagazynowego] = @DocID AND e.[IDTowaru] IN (@Items)

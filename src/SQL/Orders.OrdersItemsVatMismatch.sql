SELECT l.[IDItem], t.[Nazwa] AS [Towar], t.[KodKreskowy] AS [Kod kreskowy], COUNT(DISTINCT l.[IDVat]) AS [Liczba stawek VAT]
FROM [dbo].[OrderLines] l
JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
WHERE l.[IDOrder] IN (@Orders)
GROUP BY l.[IDItem], t.[Nazwa], t.[KodKreskowy]
HAVING COUNT(DISTINCT ISNULL(l.[IDVat], -1)) > 1

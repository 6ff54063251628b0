SELECT l.[IDReservationLine], l.[IDOrderLine], t.[Nazwa], t.[KodKreskowy] AS [Kod kreskowy],
    l.[Quantity] AS [Ilość], j.[Nazwa] AS [Jednostka],
    STUFF((SELECT DISTINCT N', ' + wl.[LocationName] FROM [dbo].[ReservationsDeliveriesRelations] x
        JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = x.[IDDeliveryLine]
        JOIN [dbo].[WarehouseLocations] wl ON wl.[IDWarehouseLocation] = e.[IDWarehouseLocation]
        WHERE x.[IDReservationLine] = l.[IDReservationLine] FOR XML PATH('')), 1, 2, N'') AS [Lokalizacje],
    l.[Remarks] AS [Uwagi]
FROM [dbo].[ReservationLines] l
JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
WHERE l.[IDReservation] = @DocID

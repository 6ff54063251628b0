SELECT rl.[IDReservationLine] AS [IDElementuRuchuMagazynowego], rl.[IDReservation] AS [IDRuchuMagazynowego], rd.[Quantity] AS [ilosc]
FROM [dbo].[ReservationsDeliveriesRelations] rd
JOIN [dbo].[ReservationLines] rl ON rl.[IDReservationLine] = rd.[IDReservationLine]
WHERE rd.[IDDeliveryLine] = @ID

SELECT TOP 1 r.[Number]
FROM [dbo].[ReservedSerialNumbers] s
JOIN [dbo].[ReservationLines] rl ON rl.[IDReservationLine] = s.[IDReservationLine]
JOIN [dbo].[Reservations] r ON r.[IDReservation] = rl.[IDReservation]
WHERE s.[Number] = @SN AND rl.[IDItem] = @ItemID AND s.[IDReservationLine] <> ISNULL(@IgnoreElementID, -1)

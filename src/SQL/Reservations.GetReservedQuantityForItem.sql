SELECT CAST(ISNULL(SUM(l.[Quantity]), 0) AS decimal(18,4))
FROM [dbo].[ReservationLines] l
JOIN [dbo].[Reservations] d ON d.[IDReservation] = l.[IDReservation]
WHERE l.[IDItem] = @ItemID
  AND d.[IDReservation] IN (
    SELECT r.[ID1] FROM [dbo].[DocumentRelations] r WHERE r.[ID2] = @DocID AND r.[IDType2] = @DocType AND r.[IDType1] = d.[IDType]
    UNION
    SELECT r.[ID2] FROM [dbo].[DocumentRelations] r WHERE r.[ID1] = @DocID AND r.[IDType1] = @DocType AND r.[IDType2] = d.[IDType])

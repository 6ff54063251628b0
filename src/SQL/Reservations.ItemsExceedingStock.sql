SELECT t.[Nazwa]
FROM [dbo].[ReservationLines] l
JOIN [dbo].[Reservations] d ON d.[IDReservation] = l.[IDReservation]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
WHERE l.[IDReservation] = @DocID
GROUP BY l.[IDItem], t.[Nazwa], d.[IDWarehouse]
HAVING SUM(ISNULL(l.[Quantity], 0)) > ISNULL((SELECT SUM(ISNULL(e.[Ilosc], 0) * ISNULL(k.[Operator], 0))
    FROM [dbo].[ElementRuchuMagazynowego] e
    JOIN [dbo].[RuchMagazynowy] r ON r.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
    JOIN [dbo].[RodzajRuchuMagazynowego] k ON k.[IDRodzajuRuchuMagazynowego] = r.[IDRodzajuRuchuMagazynowego]
    WHERE e.[IDTowaru] = l.[IDItem] AND r.[Data] <= @DocDate AND (d.[IDWarehouse] IS NULL OR r.[IDMagazynu] = d.[IDWarehouse])
      AND [dbo].[OBCutOff](r.[IDRuchuMagazynowego], r.[IDMagazynu], r.[Data], @DocDate) = 0), 0)

SELECT e.[IDElementuRuchuMagazynowego] AS [ID],
    CAST(ISNULL((SELECT SUM(x.[Quantity]) FROM [dbo].[ReservationsDeliveriesRelations] x
        WHERE x.[IDDeliveryLine] = e.[IDElementuRuchuMagazynowego] AND x.[IDReservationLine] = @IDElementuRuchuMagazynowego), 0) AS decimal(18,4)) AS [Edycja],
    CAST(ISNULL(e.[Ilosc], 0) - ISNULL(e.[Wydano], 0) AS decimal(18,4)) AS [Ilość],
    e.[CenaJednostkowa] AS [Cena],
    e.[NumerSerii] AS [Numer serii],
    e.[DataWaznosci] AS [Data ważności],
    wl.[LocationCode] AS [Kod lokalizacji],
    wl.[LocationName] AS [Nazwa lokalizacji],
    wl.[Prio] AS [Priorytet lokalizacji],
    r.[NrDokumentu] AS [Nr Dokumentu],
    r.[Data] AS [Data Dokumentu],
    CAST(ISNULL((SELECT SUM(x.[Quantity]) FROM [dbo].[ReservationsDeliveriesRelations] x
        WHERE x.[IDDeliveryLine] = e.[IDElementuRuchuMagazynowego] AND x.[IDReservationLine] <> @IDElementuRuchuMagazynowego), 0) AS decimal(18,4)) AS [Rezerwacje dostaw]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RuchMagazynowy] r ON r.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
LEFT JOIN [dbo].[WarehouseLocations] wl ON wl.[IDWarehouseLocation] = e.[IDWarehouseLocation]
WHERE e.[IDTowaru] = @IDTowaru AND r.[Operator] = 1 AND r.[Data] <= @DataMax AND [dbo].[OBCutOff](r.[IDRuchuMagazynowego], r.[IDMagazynu], r.[Data], @DataMax) = 0
  AND (ISNULL(e.[Ilosc], 0) - ISNULL(e.[Wydano], 0) > 0
    OR EXISTS (SELECT 1 FROM [dbo].[ReservationsDeliveriesRelations] x WHERE x.[IDDeliveryLine] = e.[IDElementuRuchuMagazynowego] AND x.[IDReservationLine] = @IDElementuRuchuMagazynowego))
ORDER BY r.[Data], e.[IDElementuRuchuMagazynowego]

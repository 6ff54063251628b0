SELECT d.[IDReservation], d.[Number] AS [Numer dokumentu], d.[Date] AS [Data], d.[EndDate] AS [Data zakończenia],
    k.[Nazwa] AS [Kontrahent], u.[NazwaUzytkownika] AS [Użytkownik], d.[Remarks] AS [Uwagi]
FROM [dbo].[Reservations] d
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = d.[IDAccount]
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = d.[IDUser]
WHERE d.[IDType] = @DocTypeID AND (d.[IDWarehouse] = @WarehouseID OR d.[IDWarehouse] IS NULL)
  AND (@ShowUserDocsOnly = 0 OR d.[IDUser] = @_UserID)

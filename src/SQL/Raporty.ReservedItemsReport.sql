-- Reservation lines of the items (active or finished reservations, or both) meeting the period by their
-- start date, or by their whole span.
SELECT l.[IDReservationLine], v.[IDReservation], v.[Number] AS [Numer rezerwacji], v.[Date] AS [Data rozpoczęcia], v.[EndDate] AS [Data zakończenia],
    k.[Nazwa] AS [Kontrahent], t.[Nazwa], t.[KodKreskowy] AS [Kod kreskowy], CAST(l.[Quantity] AS decimal(18,4)) AS [Ilość],
    CAST(CASE WHEN v.[EndDate] IS NULL OR v.[EndDate] >= GETDATE() THEN 1 ELSE 0 END AS bit) AS [Aktywna],
    l.[Remarks] AS [Uwagi]
FROM [dbo].[ReservationLines] l
JOIN [dbo].[Reservations] v ON v.[IDReservation] = l.[IDReservation]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = v.[IDAccount]
WHERE (@ItemID IS NULL OR l.[IDItem] = @ItemID)
  AND (@AccountID IS NULL OR v.[IDAccount] = @AccountID)
  AND (@IsActive IS NULL OR CASE WHEN v.[EndDate] IS NULL OR v.[EndDate] >= GETDATE() THEN 1 ELSE 0 END = @IsActive)
  AND ((@FilterStartDate = 1 AND v.[Date] >= @StartDate AND v.[Date] <= @EndDate)
    OR (@FilterStartDate = 0 AND v.[Date] <= @EndDate AND (v.[EndDate] IS NULL OR v.[EndDate] >= @StartDate)))

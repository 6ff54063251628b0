-- Reservations with the item, of the document types the user's role may see.
SELECT v.[IDReservation] AS [ID], ISNULL(v.[IDType], 28) AS [IDRodzajuRuchuMagazynowego], v.[Number] AS [Numer Dokumentu], v.[Date] AS [Data],
    v.[EndDate] AS [Data końcowa], r.[Nazwa] AS [Rodzaj dokumentu], k.[Nazwa] AS [Kontrahent],
    CAST(l.[Quantity] AS decimal(18,4)) AS [Ilość], u.[NazwaUzytkownika] AS [Użytkownik], l.[Remarks] AS [Uwagi]
FROM [dbo].[ReservationLines] l
JOIN [dbo].[Reservations] v ON v.[IDReservation] = l.[IDReservation]
LEFT JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = ISNULL(v.[IDType], 28)
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = v.[IDAccount]
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = v.[IDUser]
WHERE l.[IDItem] = @IDTowaru AND (ISNULL(v.[IDType], 28) IN (@AvailableDocumentTypes) OR r.[IDParent] IN (@AvailableDocumentTypes))

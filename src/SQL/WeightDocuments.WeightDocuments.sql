SELECT d.[IDWeightDocument], d.[Number] AS [Numer dokumentu], d.[Date] AS [Data], k.[Nazwa] AS [Kontrahent],
    d.[TransportNumber] AS [Numer transportu], d.[ArrivalDate] AS [Data przyjazdu], d.[LeaveDate] AS [Data wyjazdu],
    d.[WeightGross] AS [Waga brutto], d.[WeightTare] AS [Tara],
    CAST(ISNULL(d.[WeightGross], 0) - ISNULL(d.[WeightTare], 0) AS decimal(18,4)) AS [Waga netto],
    u.[NazwaUzytkownika] AS [Użytkownik], d.[Remarks] AS [Uwagi]
FROM [dbo].[WeightDocuments] d
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = d.[IDAccount]
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = d.[IDUser]
WHERE d.[IDType] = @DocTypeID AND (d.[IDWarehouse] = @WarehouseID OR d.[IDWarehouse] IS NULL)
  AND (@ShowUserDocsOnly = 0 OR d.[IDUser] = @_UserID)

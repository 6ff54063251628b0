SELECT d.[IDCustomDocument], d.[Number] AS [Numer dokumentu], d.[Date] AS [Data], k.[Nazwa] AS [Kontrahent],
    u.[NazwaUzytkownika] AS [Użytkownik], d.[Remarks] AS [Uwagi] @DEDICATED_CustomDocuments_ALL_d 
FROM [dbo].[CustomDocuments] d
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = d.[IDAccount]
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = d.[IDUser]
WHERE d.[IDCustomDocumentType] = @DocTypeID AND (d.[IDWarehouse] = @WarehouseID OR d.[IDWarehouse] IS NULL)
  AND (@ShowUserDocsOnly = 0 OR d.[IDUser] = @_UserID)

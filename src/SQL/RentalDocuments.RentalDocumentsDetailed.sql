SELECT r.[IDRuchuMagazynowego],
    r.[NrDokumentu] AS [Numer dokumentu],
    r.[Data] AS [Data wystawienia],
    k.[Nazwa] AS [Kontrahent],
    s.[Name] AS [Status],
    d.[DateFrom] AS [Data od],
    d.[DateTo] AS [Data do],
    CAST(ISNULL((SELECT SUM(ROUND(ABS(ISNULL(e.[Ilosc], 0)) * ISNULL(CASE WHEN @IsNet = 1 THEN rl.[PriceNet] ELSE rl.[PriceGross] END, 0), 2))
        FROM [dbo].[ElementRuchuMagazynowego] e
        LEFT JOIN [dbo].[RentalDocumentLines] rl ON rl.[IDRelatedDocumentLine] = e.[IDElementuRuchuMagazynowego]
        WHERE e.[IDRuchuMagazynowego] = r.[IDRuchuMagazynowego]), 0) AS decimal(18,2)) AS [Wartość wypożyczenia],
    CAST(ISNULL((SELECT SUM(ROUND(ABS(ISNULL(e.[Ilosc], 0)) * ISNULL(CASE WHEN @IsNet = 1 THEN rl.[DepositNet] ELSE rl.[DepositGross] END, 0), 2))
        FROM [dbo].[ElementRuchuMagazynowego] e
        LEFT JOIN [dbo].[RentalDocumentLines] rl ON rl.[IDRelatedDocumentLine] = e.[IDElementuRuchuMagazynowego]
        WHERE e.[IDRuchuMagazynowego] = r.[IDRuchuMagazynowego]), 0) AS decimal(18,2)) AS [Kaucja],
    CAST(NULL AS nvarchar(255)) AS [Grupa kosztów],
    u.[NazwaUzytkownika] AS [Użytkownik],
    r.[Uwagi]
FROM [dbo].[RuchMagazynowy] r
LEFT JOIN [dbo].[RentalDocuments] d ON d.[IDDocument] = r.[IDRuchuMagazynowego]
LEFT JOIN [dbo].[RentalStatus] s ON s.[IDRentalStatus] = d.[IDStatus]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = r.[IDKontrahenta]
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = r.[IDUzytkownika]
WHERE r.[IDRodzajuRuchuMagazynowego] = @Type AND r.[IDMagazynu] = @WarehouseID
  AND (@ShowUserDocsOnly = 0 OR r.[IDUzytkownika] = @_UserID)
  AND (@ShowNotRelatedOnly = 0 OR NOT EXISTS (SELECT 1 FROM [dbo].[DocumentRelations] dr
        WHERE dr.[ID1] = r.[IDRuchuMagazynowego] AND dr.[IDType1] = r.[IDRodzajuRuchuMagazynowego] AND dr.[IDType2] = @RelatedDocumentType))

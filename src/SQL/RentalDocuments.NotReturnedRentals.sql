SELECT r.[IDRuchuMagazynowego], r.[NrDokumentu] AS [Numer dokumentu], r.[Data] AS [Data wystawienia], k.[Nazwa] AS [Kontrahent],
    d.[DateTo] AS [Deklarowana data zwrotu],
    CAST(SUM(ABS(ISNULL(e.[Ilosc], 0)) - ISNULL((SELECT SUM(x.[Amount]) FROM [dbo].[RentalElementsRelations] x WHERE x.[IDRentElement] = e.[IDElementuRuchuMagazynowego]), 0)) AS decimal(18,4)) AS [Ilość niezwrócona]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RuchMagazynowy] r ON r.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
JOIN [dbo].[RentalDocuments] d ON d.[IDDocument] = r.[IDRuchuMagazynowego]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = r.[IDKontrahenta]
WHERE r.[IDRodzajuRuchuMagazynowego] = 25 AND e.[IDTowaru] = @ItemID AND d.[DateTo] < @Date
  AND ABS(ISNULL(e.[Ilosc], 0)) > ISNULL((SELECT SUM(x.[Amount]) FROM [dbo].[RentalElementsRelations] x WHERE x.[IDRentElement] = e.[IDElementuRuchuMagazynowego]), 0)
GROUP BY r.[IDRuchuMagazynowego], r.[NrDokumentu], r.[Data], k.[Nazwa], d.[DateTo]

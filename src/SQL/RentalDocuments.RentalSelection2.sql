SELECT e.[IDElementuRuchuMagazynowego] AS [ID], r.[NrDokumentu] AS [Numer dokumentu], r.[Data] AS [Data wystawienia],
    CAST(ABS(ISNULL(e.[Ilosc], 0)) - ISNULL((SELECT SUM(x.[Amount]) FROM [dbo].[RentalElementsRelations] x
        WHERE x.[IDRentElement] = e.[IDElementuRuchuMagazynowego] AND ISNULL(x.[IDReturnElement], -1) <> @ElementID), 0) AS decimal(18,4)) AS [Ilość]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RuchMagazynowy] r ON r.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
WHERE r.[IDRodzajuRuchuMagazynowego] = 25 AND e.[IDTowaru] = @ItemID AND r.[Data] <= @Date
  AND (@AccountID IS NULL OR r.[IDKontrahenta] = @AccountID)
  AND ABS(ISNULL(e.[Ilosc], 0)) > ISNULL((SELECT SUM(x.[Amount]) FROM [dbo].[RentalElementsRelations] x
        WHERE x.[IDRentElement] = e.[IDElementuRuchuMagazynowego] AND ISNULL(x.[IDReturnElement], -1) <> @ElementID), 0)
ORDER BY r.[Data], e.[IDElementuRuchuMagazynowego]

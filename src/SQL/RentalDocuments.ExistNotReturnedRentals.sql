SELECT CASE WHEN EXISTS (SELECT 1
    FROM [dbo].[ElementRuchuMagazynowego] e
    JOIN [dbo].[RuchMagazynowy] r ON r.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
    JOIN [dbo].[RentalDocuments] d ON d.[IDDocument] = r.[IDRuchuMagazynowego]
    WHERE r.[IDRodzajuRuchuMagazynowego] = 25 AND e.[IDTowaru] = @ItemID AND d.[DateTo] < @Date
      AND ABS(ISNULL(e.[Ilosc], 0)) > ISNULL((SELECT SUM(x.[Amount]) FROM [dbo].[RentalElementsRelations] x WHERE x.[IDRentElement] = e.[IDElementuRuchuMagazynowego]), 0))
    THEN 1 ELSE 0 END

SELECT r.[IDRuchuMagazynowego]
FROM [dbo].[RuchMagazynowy] r
WHERE r.[IDRodzajuRuchuMagazynowego] = 25 AND r.[IDKontrahenta] = @AccountID AND r.[IDMagazynu] = @WarehouseID
  AND r.[Data] <= @Date
  AND (EXISTS (SELECT 1 FROM [dbo].[ElementRuchuMagazynowego] e WHERE e.[IDRuchuMagazynowego] = r.[IDRuchuMagazynowego]
        AND ABS(ISNULL(e.[Ilosc], 0)) > ISNULL((SELECT SUM(x.[Amount]) FROM [dbo].[RentalElementsRelations] x WHERE x.[IDRentElement] = e.[IDElementuRuchuMagazynowego]), 0))
    OR EXISTS (SELECT 1 FROM [dbo].[ElementRuchuMagazynowego] e
        JOIN [dbo].[RentalElementsRelations] x ON x.[IDRentElement] = e.[IDElementuRuchuMagazynowego]
        JOIN [dbo].[ElementRuchuMagazynowego] re ON re.[IDElementuRuchuMagazynowego] = x.[IDReturnElement]
        JOIN [dbo].[RuchMagazynowy] rr ON rr.[IDRuchuMagazynowego] = re.[IDRuchuMagazynowego]
        WHERE e.[IDRuchuMagazynowego] = r.[IDRuchuMagazynowego] AND rr.[Data] >= @StartDate))
ORDER BY r.[Data], r.[IDRuchuMagazynowego]

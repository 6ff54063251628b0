SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[ElementRuchuMagazynowego] e
    WHERE e.[IDRuchuMagazynowego] = @RentDocID
      AND ABS(ISNULL(e.[Ilosc], 0)) > ISNULL((SELECT SUM(x.[Amount]) FROM [dbo].[RentalElementsRelations] x WHERE x.[IDRentElement] = e.[IDElementuRuchuMagazynowego]), 0))
    THEN 0 ELSE 1 END

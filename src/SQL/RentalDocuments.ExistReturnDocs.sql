SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[RentalElementsRelations] x
    JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = x.[IDRentElement]
    WHERE e.[IDRuchuMagazynowego] = @ID) THEN 1 ELSE 0 END

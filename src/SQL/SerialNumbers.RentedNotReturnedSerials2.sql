SELECT s.[Number]
FROM [dbo].[SerialNumbers] s
WHERE s.[IDElementuRuchuMagazynowego] = @RentElementID
  AND NOT EXISTS (SELECT 1 FROM [dbo].[SerialNumbers] r
                  JOIN [dbo].[RentalElementsRelations] x ON x.[IDReturnElement] = r.[IDElementuRuchuMagazynowego]
                  WHERE r.[Number] = s.[Number] AND x.[IDRentElement] = @RentElementID AND x.[IDReturnElement] <> @ReturnElementID)

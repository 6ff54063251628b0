SELECT MIN(r.[Data])
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RentalElementsRelations] x ON x.[IDRentElement] = e.[IDElementuRuchuMagazynowego]
JOIN [dbo].[ElementRuchuMagazynowego] re ON re.[IDElementuRuchuMagazynowego] = x.[IDReturnElement]
JOIN [dbo].[RuchMagazynowy] r ON r.[IDRuchuMagazynowego] = re.[IDRuchuMagazynowego]
WHERE e.[IDRuchuMagazynowego] = @DocID

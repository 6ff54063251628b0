SELECT MAX(r.[Data])
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RentalElementsRelations] x ON x.[IDReturnElement] = e.[IDElementuRuchuMagazynowego]
JOIN [dbo].[ElementRuchuMagazynowego] we ON we.[IDElementuRuchuMagazynowego] = x.[IDRentElement]
JOIN [dbo].[RuchMagazynowy] r ON r.[IDRuchuMagazynowego] = we.[IDRuchuMagazynowego]
WHERE e.[IDRuchuMagazynowego] = @DocID

SELECT DISTINCT rr.[IDRuchuMagazynowego], rr.[IDRodzajuRuchuMagazynowego]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RentalElementsRelations] x ON x.[IDReturnElement] = e.[IDElementuRuchuMagazynowego]
JOIN [dbo].[ElementRuchuMagazynowego] we ON we.[IDElementuRuchuMagazynowego] = x.[IDRentElement]
JOIN [dbo].[RuchMagazynowy] rr ON rr.[IDRuchuMagazynowego] = we.[IDRuchuMagazynowego]
WHERE e.[IDRuchuMagazynowego] = @RentalReturnDocID

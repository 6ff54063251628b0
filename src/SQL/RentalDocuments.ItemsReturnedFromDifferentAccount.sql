SELECT DISTINCT e.[IDTowaru]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RentalElementsRelations] x ON x.[IDReturnElement] = e.[IDElementuRuchuMagazynowego]
JOIN [dbo].[ElementRuchuMagazynowego] we ON we.[IDElementuRuchuMagazynowego] = x.[IDRentElement]
JOIN [dbo].[RuchMagazynowy] rr ON rr.[IDRuchuMagazynowego] = we.[IDRuchuMagazynowego]
WHERE e.[IDRuchuMagazynowego] = @DocID AND ISNULL(rr.[IDKontrahenta], -1) <> ISNULL(@AccountID, -1)

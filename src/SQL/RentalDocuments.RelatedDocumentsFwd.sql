SELECT DISTINCT re.[IDRuchuMagazynowego] AS [DocumentID], rr.[IDRodzajuRuchuMagazynowego] AS [DocumentType]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RentalElementsRelations] x ON x.[IDRentElement] = e.[IDElementuRuchuMagazynowego]
JOIN [dbo].[ElementRuchuMagazynowego] re ON re.[IDElementuRuchuMagazynowego] = x.[IDReturnElement]
JOIN [dbo].[RuchMagazynowy] rr ON rr.[IDRuchuMagazynowego] = re.[IDRuchuMagazynowego]
WHERE e.[IDRuchuMagazynowego] = @ID

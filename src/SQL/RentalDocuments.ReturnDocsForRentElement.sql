SELECT DISTINCT rr.[NrDokumentu]
FROM [dbo].[RentalElementsRelations] x
JOIN [dbo].[ElementRuchuMagazynowego] re ON re.[IDElementuRuchuMagazynowego] = x.[IDReturnElement]
JOIN [dbo].[RuchMagazynowy] rr ON rr.[IDRuchuMagazynowego] = re.[IDRuchuMagazynowego]
WHERE x.[IDRentElement] = @ID

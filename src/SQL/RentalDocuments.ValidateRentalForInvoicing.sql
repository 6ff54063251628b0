SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[DocumentRelations] WHERE [ID1] = @WyId AND [IDType1] = 25 AND [IDType2] = @InvoiceType)
    OR EXISTS (SELECT 1 FROM [dbo].[DocumentRelations] dr
        WHERE dr.[IDType2] = @InvoiceType AND dr.[IDType1] = 26 AND dr.[ID1] IN (
            SELECT re.[IDRuchuMagazynowego] FROM [dbo].[ElementRuchuMagazynowego] e
            JOIN [dbo].[RentalElementsRelations] x ON x.[IDRentElement] = e.[IDElementuRuchuMagazynowego]
            JOIN [dbo].[ElementRuchuMagazynowego] re ON re.[IDElementuRuchuMagazynowego] = x.[IDReturnElement]
            WHERE e.[IDRuchuMagazynowego] = @WyId))
    THEN 1 ELSE 0 END

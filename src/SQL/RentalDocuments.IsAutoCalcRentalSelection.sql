SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[RentalElementsRelations] WHERE [IDReturnElement] = @ElementID AND [DeclaredUnitsCount] IS NOT NULL) THEN 0 ELSE 1 END

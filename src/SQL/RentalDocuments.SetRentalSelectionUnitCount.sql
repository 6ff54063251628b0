UPDATE [dbo].[RentalElementsRelations] SET [DeclaredUnitsCount] = @Val
WHERE [IDReturnElement] = @RetElementID AND [IDRentElement] = @RentElementID

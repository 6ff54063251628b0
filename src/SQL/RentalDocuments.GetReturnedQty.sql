SELECT CAST(ISNULL(SUM([Amount]), 0) AS decimal(18,4)) FROM [dbo].[RentalElementsRelations] WHERE [IDRentElement] = @ID

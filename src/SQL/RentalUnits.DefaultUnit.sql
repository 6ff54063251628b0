SELECT TOP 1 [IDRentalUnit] FROM [dbo].[RentalUnits] WHERE [IsDefault] = 1 ORDER BY [IDRentalUnit]

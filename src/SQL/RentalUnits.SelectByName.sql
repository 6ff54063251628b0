SELECT TOP 1 [IDRentalUnit] FROM [dbo].[RentalUnits] WHERE [Name] = @Value ORDER BY [IDRentalUnit]

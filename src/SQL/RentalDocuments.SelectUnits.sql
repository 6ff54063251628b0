SELECT [IDRentalUnit], [Name] FROM [dbo].[RentalUnits] ORDER BY [Name]

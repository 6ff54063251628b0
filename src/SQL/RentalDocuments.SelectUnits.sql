SELECT TOP 100 PERCENT [IDRentalUnit], [Name] FROM [dbo].[RentalUnits] ORDER BY [Name]

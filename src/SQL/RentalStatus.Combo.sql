SELECT [IDRentalStatus], [Name] FROM [dbo].[RentalStatus] ORDER BY [Name]

SELECT [IDRentalStatus], [Name] AS [Nazwa] FROM [dbo].[RentalStatus]

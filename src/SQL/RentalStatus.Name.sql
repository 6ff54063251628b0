SELECT ISNULL((SELECT [Name] FROM [dbo].[RentalStatus] WHERE [IDRentalStatus] = @ID), N'')

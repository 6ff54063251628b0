SELECT TOP 1 [IDRentalStatus] FROM [dbo].[RentalStatus] WHERE (ISNULL([SetUpAction], 0) & 1) <> 0 ORDER BY [IDRentalStatus]

SELECT ISNULL((SELECT TOP 1 [Name] FROM [dbo].[RentalStatus]
    WHERE [IDRentalStatus] <> @ID AND (ISNULL([SetUpAction], 0) & @Action) <> 0 ORDER BY [IDRentalStatus]), N'')

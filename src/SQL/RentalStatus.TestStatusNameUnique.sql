SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[RentalStatus] WHERE [Name] = @Name AND [IDRentalStatus] <> @ID) THEN 0 ELSE 1 END

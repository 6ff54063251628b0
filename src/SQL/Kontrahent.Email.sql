SELECT ISNULL((SELECT [Email] FROM [dbo].[Kontrahent] WHERE [IDKontrahenta] = @IDKontrahenta), '')

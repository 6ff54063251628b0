SELECT * FROM [dbo].[Kontrahent] WHERE [IDKontrahenta] = @ID

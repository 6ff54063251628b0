SELECT COUNT(*) FROM [dbo].[Kontrahent] WHERE [Nazwa] = @Nazwa

UPDATE [dbo].[Kontrahent] SET [Archiwalny] = @IsArchive WHERE [IDKontrahenta] = @AccountID

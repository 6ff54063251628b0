UPDATE [dbo].[Kontrahent] SET [CzyGlownaFirma] = CASE WHEN [IDKontrahenta] = @ID THEN 1 ELSE 0 END WHERE [CzyFirma] = 1

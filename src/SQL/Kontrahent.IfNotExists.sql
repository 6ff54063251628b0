IF @Value IS NULL OR @Value = ''
    SELECT NULL;
ELSE
BEGIN
    IF NOT EXISTS (SELECT 1 FROM [dbo].[Kontrahent] WHERE [Nazwa] = @Value AND ISNULL([CzyFirma], 0) = 0)
        INSERT INTO [dbo].[Kontrahent] ([Nazwa], [Odbiorca], [Dostawca], [Pracownik], [CzyFirma], [CzyGlownaFirma], [Archiwalny]) VALUES (@Value, 1, 1, 0, 0, 0, 0);
    SELECT TOP 1 [IDKontrahenta] FROM [dbo].[Kontrahent] WHERE [Nazwa] = @Value AND ISNULL([CzyFirma], 0) = 0 ORDER BY [IDKontrahenta];
END

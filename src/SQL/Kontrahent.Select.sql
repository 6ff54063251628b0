SELECT k.[IDKontrahenta], k.[Nazwa], k.[NIP], k.[Miejscowosc] AS [Miejscowość], k.[UlicaLokal] AS [Ulica]
FROM [dbo].[Kontrahent] k
WHERE ISNULL(k.[CzyFirma], 0) = 0 AND ISNULL(k.[Archiwalny], 0) = 0

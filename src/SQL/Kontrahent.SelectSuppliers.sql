SELECT k.[IDKontrahenta], k.[Nazwa], k.[NIP], k.[Miejscowosc] AS [Miejscowość]
FROM [dbo].[Kontrahent] k
WHERE ISNULL(k.[CzyFirma], 0) = 0 AND ISNULL(k.[Archiwalny], 0) = 0 AND k.[Dostawca] = 1

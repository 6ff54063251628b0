SELECT k.[IDKontrahenta], k.[Nazwa], k.[NIP], k.[Miejscowosc] AS [Miejscowość], k.[UlicaLokal] AS [Ulica]
FROM [dbo].[Kontrahent] k
WHERE ISNULL(k.[CzyFirma], 0) = 0 AND ISNULL(k.[Archiwalny], 0) = 0
  AND ((@Odbiorcy = 1 AND k.[Odbiorca] = 1) OR (@Dostawcy = 1 AND k.[Dostawca] = 1) OR (@Pracownicy = 1 AND k.[Pracownik] = 1))

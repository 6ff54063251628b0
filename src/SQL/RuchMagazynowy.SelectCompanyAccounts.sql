SELECT k.[IDKontrahenta], ISNULL(k.[NazwaKonta], k.[Nazwa]) AS [NazwaKonta], k.[Nazwa], k.[NrKonta], k.[NazwaBanku], CAST(ISNULL(k.[CzyGlownaFirma], 0) AS bit) AS [CzyGlownaFirma]
FROM [dbo].[Kontrahent] k
WHERE k.[CzyFirma] = 1
  AND ((ISNULL(k.[Archiwalny], 0) = 0 AND (@CurrencyID IS NULL OR k.[IDCurrency] IS NULL OR k.[IDCurrency] = @CurrencyID)) OR k.[IDKontrahenta] = @CurrentCompanyID)
ORDER BY CAST(ISNULL(k.[CzyGlownaFirma], 0) AS bit) DESC, ISNULL(k.[NazwaKonta], k.[Nazwa])

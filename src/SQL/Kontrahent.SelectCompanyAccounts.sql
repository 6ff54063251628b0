SELECT [IDKontrahenta], ISNULL([NazwaKonta], [Nazwa]) AS [NazwaKonta], [Nazwa], [NrKonta], [NazwaBanku], CAST(ISNULL([CzyGlownaFirma], 0) AS bit) AS [CzyGlownaFirma]
FROM [dbo].[Kontrahent] WHERE [CzyFirma] = 1 AND ISNULL([Archiwalny], 0) = 0
ORDER BY [CzyGlownaFirma] DESC, [NazwaKonta]

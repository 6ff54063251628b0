SELECT [IDKontrahenta], ISNULL([NazwaKonta], [Nazwa]) AS [Nazwa konta], [Nazwa], [NIP], [NrKonta] AS [Numer konta], [NazwaBanku] AS [Bank]
FROM [dbo].[Kontrahent] WHERE [CzyFirma] = 1 AND [Archiwalny] = 1

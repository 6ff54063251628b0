-- The user's own companies (contractors marked as a company).
SELECT [IDKontrahenta], [Nazwa] FROM [dbo].[Kontrahent]
WHERE [CzyFirma] = 1 AND ISNULL([Archiwalny], 0) = 0
ORDER BY [Nazwa]

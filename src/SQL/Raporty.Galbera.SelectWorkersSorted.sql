-- Workers (contractors marked as employees, not archived) whose remarks name the given kind of work, by name.
SELECT k.[IDKontrahenta], k.[Nazwa]
FROM [dbo].[Kontrahent] k
WHERE ISNULL(k.[Pracownik], 0) = 1 AND ISNULL(k.[Archiwalny], 0) = 0 AND k.[Uwagi] LIKE N'%' + @Type + N'%'
ORDER BY k.[Nazwa]

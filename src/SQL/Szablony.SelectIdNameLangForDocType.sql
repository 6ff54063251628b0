SELECT [IDSzablonu], [NazwaSzablonu],
	COALESCE(NULLIF([Lang], N''),
		CASE WHEN CHARINDEX(N'<Language>', [Dane]) > 0 THEN SUBSTRING([Dane], CHARINDEX(N'<Language>', [Dane]) + 10, 2) ELSE N'PL' END) AS [Lang]
FROM [dbo].[Szablony]
WHERE [IDTypuSzablonu] = @IDTypuSzablonu AND ([IDDocumentType] IS NULL OR [IDDocumentType] = @DocTypeID)
ORDER BY [NazwaSzablonu]

SELECT [IDSzablonu], [NazwaSzablonu]
FROM [dbo].[Szablony]
WHERE [IDTypuSzablonu] = @TemplateType
	AND COALESCE(NULLIF([Lang], N''),
		CASE WHEN CHARINDEX(N'<Language>', [Dane]) > 0 THEN SUBSTRING([Dane], CHARINDEX(N'<Language>', [Dane]) + 10, 2) ELSE N'PL' END) = @Lang
ORDER BY [NazwaSzablonu]

SELECT [IDSzablonu], [NazwaSzablonu], [IDTypuSzablonu]
FROM [dbo].[Szablony]
WHERE [IDTypuSzablonu] IN (@Types)
ORDER BY [NazwaSzablonu]

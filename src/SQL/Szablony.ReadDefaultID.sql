SELECT TOP 1 [IDSzablonu]
FROM [dbo].[Szablony]
WHERE [IDTypuSzablonu] = @IDTypuSzablonu AND [Domyslny] = 1
	AND (@SubType IS NULL OR [SubType] = @SubType)
ORDER BY [IDSzablonu]

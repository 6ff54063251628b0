SELECT [IDSzablonu], [NazwaSzablonu]
FROM [dbo].[Szablony]
WHERE [IDTypuSzablonu] = @IDTypuSzablonu AND ([IDDocumentType] IS NULL OR [IDDocumentType] = @DocTypeID)
ORDER BY [NazwaSzablonu]

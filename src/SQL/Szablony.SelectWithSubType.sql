SELECT [IDSzablonu], [NazwaSzablonu], [Dane], ISNULL([CzyZlozony], 0) AS [CzyZlozony], [SubType]
FROM [dbo].[Szablony]
WHERE [IDTypuSzablonu] = @IDTypuSzablonu AND [SubType] = @SubType
ORDER BY [NazwaSzablonu]

SELECT MAX(CAST(SUBSTRING([Number], @PatternIndex + 1, LEN([Number]) - @PatternIndex - @PatternToEndLen) AS int))
FROM [dbo].[CustomDocuments]
WHERE [Number] LIKE @Pattern
  AND LEN([Number]) - @PatternIndex - @PatternToEndLen > 0
  AND ISNUMERIC(SUBSTRING([Number], @PatternIndex + 1, LEN([Number]) - @PatternIndex - @PatternToEndLen)) = 1

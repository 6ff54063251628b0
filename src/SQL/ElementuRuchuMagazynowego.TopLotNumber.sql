SELECT MAX(CAST(SUBSTRING([NumerSerii], @PatternIndex + 1, LEN([NumerSerii]) - @PatternIndex - @PatternToEndLen) AS int))
FROM [dbo].[ElementRuchuMagazynowego]
WHERE [NumerSerii] LIKE @Pattern
  AND LEN([NumerSerii]) - @PatternIndex - @PatternToEndLen > 0
  AND ISNUMERIC(SUBSTRING([NumerSerii], @PatternIndex + 1, LEN([NumerSerii]) - @PatternIndex - @PatternToEndLen)) = 1

SELECT [Number], [Nr], [Year] FROM (
    SELECT [Number], YEAR([Date]) AS [Year],
        CAST(SUBSTRING([Number], @PatternIndex + 1, LEN([Number]) - @PatternIndex - @PatternToEndLen) AS int) AS [Nr]
    FROM [dbo].[Orders]
    WHERE [Number] LIKE @Pattern
      AND LEN([Number]) - @PatternIndex - @PatternToEndLen > 0
      AND ISNUMERIC(SUBSTRING([Number], @PatternIndex + 1, LEN([Number]) - @PatternIndex - @PatternToEndLen)) = 1) x
ORDER BY [Year], [Nr]

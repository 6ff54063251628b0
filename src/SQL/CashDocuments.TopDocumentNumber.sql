-- Highest running number among payment document numbers matching the pattern: the number starts at
-- @PatternIndex and ends @PatternToEndLen characters before the end.
SELECT ISNULL(MAX(CAST(SUBSTRING([Number], @PatternIndex, LEN([Number]) - @PatternToEndLen - @PatternIndex + 1) AS int)), 0)
FROM [dbo].[CashDocuments]
WHERE [Number] LIKE @Pattern
  AND LEN([Number]) - @PatternToEndLen - @PatternIndex + 1 > 0
  AND ISNUMERIC(SUBSTRING([Number], @PatternIndex, LEN([Number]) - @PatternToEndLen - @PatternIndex + 1)) = 1

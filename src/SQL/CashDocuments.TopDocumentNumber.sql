-- Highest counter among payment document numbers matching the LIKE pattern: the counter starts after
-- @PatternIndex characters (0-based index) and @PatternToEndLen characters follow it.
SELECT ISNULL(MAX(CAST(SUBSTRING([Number], @PatternIndex + 1, LEN([Number]) - @PatternToEndLen - @PatternIndex) AS int)), 0)
FROM [dbo].[CashDocuments]
WHERE [Number] LIKE @Pattern
  AND LEN([Number]) - @PatternToEndLen - @PatternIndex > 0
  AND SUBSTRING([Number], @PatternIndex + 1, LEN([Number]) - @PatternToEndLen - @PatternIndex) NOT LIKE N'%[^0-9]%'

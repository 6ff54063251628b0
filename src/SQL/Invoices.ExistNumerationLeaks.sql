-- 1 when, within a year, the counters of the series are not 1..n without gaps.
IF EXISTS (
    SELECT 1 FROM (
        SELECT YEAR([InvoiceDate]) AS [Year], CAST(SUBSTRING([Number], @PatternIndex + 1, LEN([Number]) - @PatternToEndLen - @PatternIndex) AS int) AS [Nr]
        FROM [dbo].[Invoices]
        WHERE [Number] LIKE @Pattern
          AND LEN([Number]) - @PatternToEndLen - @PatternIndex > 0
          AND SUBSTRING([Number], @PatternIndex + 1, LEN([Number]) - @PatternToEndLen - @PatternIndex) NOT LIKE N'%[^0-9]%'
    ) Q
    GROUP BY Q.[Year]
    HAVING MAX(Q.[Nr]) > COUNT(DISTINCT Q.[Nr]))
    SELECT 1
ELSE
    SELECT 0

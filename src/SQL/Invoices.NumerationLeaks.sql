-- Numbers of the series with their counter and year, ordered by year and counter.
SELECT Q.[Number], Q.[Nr], Q.[Year] FROM (
    SELECT [Number], CAST(SUBSTRING([Number], @PatternIndex + 1, LEN([Number]) - @PatternToEndLen - @PatternIndex) AS int) AS [Nr],
        YEAR([InvoiceDate]) AS [Year]
    FROM [dbo].[Invoices]
    WHERE [Number] LIKE @Pattern
      AND LEN([Number]) - @PatternToEndLen - @PatternIndex > 0
      AND SUBSTRING([Number], @PatternIndex + 1, LEN([Number]) - @PatternToEndLen - @PatternIndex) NOT LIKE N'%[^0-9]%'
) Q
ORDER BY Q.[Year], Q.[Nr]

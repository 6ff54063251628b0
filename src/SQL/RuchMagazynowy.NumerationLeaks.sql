SELECT [Nr], [Number], [Year] FROM (
    SELECT CAST(SUBSTRING([NrDokumentu], @PatternIndex + 1, LEN([NrDokumentu]) - @PatternIndex - @PatternToEndLen) AS int) AS [Nr],
           [NrDokumentu] AS [Number], YEAR([Data]) AS [Year]
    FROM [dbo].[RuchMagazynowy]
    WHERE [NrDokumentu] LIKE @Pattern
      AND LEN([NrDokumentu]) - @PatternIndex - @PatternToEndLen > 0
      AND ISNUMERIC(SUBSTRING([NrDokumentu], @PatternIndex + 1, LEN([NrDokumentu]) - @PatternIndex - @PatternToEndLen)) = 1
) n
ORDER BY [Year], [Nr]

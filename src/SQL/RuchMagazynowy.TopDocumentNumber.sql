SELECT MAX(CAST(SUBSTRING([NrDokumentu], @PatternIndex + 1, LEN([NrDokumentu]) - @PatternIndex - @PatternToEndLen) AS int))
FROM [dbo].[RuchMagazynowy]
WHERE [NrDokumentu] LIKE @Pattern
  AND LEN([NrDokumentu]) - @PatternIndex - @PatternToEndLen > 0
  AND ISNUMERIC(SUBSTRING([NrDokumentu], @PatternIndex + 1, LEN([NrDokumentu]) - @PatternIndex - @PatternToEndLen)) = 1

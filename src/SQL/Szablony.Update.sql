UPDATE [dbo].[Szablony]
SET [Dane] = @Dane,
	[Lang] = CASE WHEN CHARINDEX(N'<Language>', @Dane) > 0 THEN SUBSTRING(@Dane, CHARINDEX(N'<Language>', @Dane) + 10, 2) ELSE [Lang] END
WHERE [IDSzablonu] = @IDSzablonu

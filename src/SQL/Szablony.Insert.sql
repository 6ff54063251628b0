INSERT INTO [dbo].[Szablony] ([IDTypuSzablonu], [NazwaSzablonu], [Dane], [Domyslny], [CzyZlozony], [SubType], [IDDocumentType], [Lang])
VALUES (@IDTypuSzablonu, @NazwaSzablonu, @Dane, 0, 0, @SubType, @DocType,
	CASE WHEN CHARINDEX(N'<Language>', @Dane) > 0 THEN SUBSTRING(@Dane, CHARINDEX(N'<Language>', @Dane) + 10, 2) ELSE NULL END)

SELECT CAST(SCOPE_IDENTITY() AS int)

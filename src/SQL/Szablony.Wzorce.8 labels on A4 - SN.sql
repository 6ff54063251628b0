-- Default template "8 labels on A4 - SN": added when missing; @Delete = 1 restores the default layout over a changed one.
DECLARE @Dane nvarchar(max)
DECLARE @ID int
SET @Dane = N'@XML_TEMPLATE{8 labels on A4 - SN}'

SELECT TOP 1 @ID = [IDSzablonu] FROM [dbo].[Szablony] WHERE [NazwaSzablonu] = N'8 labels on A4 - SN' AND [IDTypuSzablonu] = 13 ORDER BY [IDSzablonu]

IF @ID IS NULL
BEGIN
	INSERT INTO [dbo].[Szablony] ([IDTypuSzablonu], [NazwaSzablonu], [Dane], [Domyslny], [CzyZlozony], [Lang])
	VALUES (13, N'8 labels on A4 - SN', @Dane, 0, 0, SUBSTRING(@Dane, CHARINDEX(N'<Language>', @Dane) + 10, 2))
	SET @ID = CAST(SCOPE_IDENTITY() AS int)
END
ELSE IF @Delete = 1
	UPDATE [dbo].[Szablony] SET [Dane] = @Dane, [Lang] = SUBSTRING(@Dane, CHARINDEX(N'<Language>', @Dane) + 10, 2) WHERE [IDSzablonu] = @ID

SELECT @ID

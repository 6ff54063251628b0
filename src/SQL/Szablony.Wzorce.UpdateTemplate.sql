DECLARE @Dane nvarchar(max)
DECLARE @ID int
SET @Dane = N'@XML_TEMPLATE{@Name}'

SELECT TOP 1 @ID = [IDSzablonu] FROM [dbo].[Szablony] WHERE [NazwaSzablonu] = N'@Name' AND [IDTypuSzablonu] = @TemplateType ORDER BY [IDSzablonu]

IF @ID IS NULL
BEGIN
	INSERT INTO [dbo].[Szablony] ([IDTypuSzablonu], [NazwaSzablonu], [Dane], [Domyslny], [CzyZlozony], [Lang])
	VALUES (@TemplateType, N'@Name', @Dane, 0, 0, SUBSTRING(@Dane, CHARINDEX(N'<Language>', @Dane) + 10, 2))
	SET @ID = CAST(SCOPE_IDENTITY() AS int)
END
ELSE
	UPDATE [dbo].[Szablony] SET [Dane] = @Dane, [Lang] = SUBSTRING(@Dane, CHARINDEX(N'<Language>', @Dane) + 10, 2) WHERE [IDSzablonu] = @ID

IF @IsDefault = 1
	UPDATE [dbo].[Szablony] SET [Domyslny] = CASE WHEN [IDSzablonu] = @ID THEN 1 ELSE 0 END WHERE [IDTypuSzablonu] = @TemplateType

SELECT @ID

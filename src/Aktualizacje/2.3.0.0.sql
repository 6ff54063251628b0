-- 2.3.0.0: default print templates of warehouse documents (template type 3, Dokumenty):
-- "Ruch magazynowy" (PL) and "Warehouse document" (EN). Added when missing, restored over a changed copy
-- (Pomoc > Przywrócenie domyślnych szablonów wydruku reruns this script without its WersjaBazy row).
-- Warehouse document types without a template get the Polish one.
DECLARE @Dane nvarchar(max)
DECLARE @ID int
DECLARE @IDPL int

-- Polish layout
SET @Dane = N'@XML_TEMPLATE{Ruch magazynowy}'
SET @ID = NULL
SELECT TOP 1 @ID = [IDSzablonu] FROM [dbo].[Szablony] WHERE [NazwaSzablonu] = N'Ruch magazynowy' AND [IDTypuSzablonu] = 3 ORDER BY [IDSzablonu]
IF @ID IS NULL
BEGIN
	INSERT INTO [dbo].[Szablony] ([IDTypuSzablonu], [NazwaSzablonu], [Dane], [Domyslny], [CzyZlozony], [Lang])
	VALUES (3, N'Ruch magazynowy', @Dane, 0, 0, SUBSTRING(@Dane, CHARINDEX(N'<Language>', @Dane) + 10, 2))
	SET @ID = CAST(SCOPE_IDENTITY() AS int)
END
ELSE
	UPDATE [dbo].[Szablony] SET [Dane] = @Dane, [Lang] = SUBSTRING(@Dane, CHARINDEX(N'<Language>', @Dane) + 10, 2) WHERE [IDSzablonu] = @ID
SET @IDPL = @ID

-- English layout
SET @Dane = N'@XML_TEMPLATE{Warehouse document}'
SET @ID = NULL
SELECT TOP 1 @ID = [IDSzablonu] FROM [dbo].[Szablony] WHERE [NazwaSzablonu] = N'Warehouse document' AND [IDTypuSzablonu] = 3 ORDER BY [IDSzablonu]
IF @ID IS NULL
BEGIN
	INSERT INTO [dbo].[Szablony] ([IDTypuSzablonu], [NazwaSzablonu], [Dane], [Domyslny], [CzyZlozony], [Lang])
	VALUES (3, N'Warehouse document', @Dane, 0, 0, SUBSTRING(@Dane, CHARINDEX(N'<Language>', @Dane) + 10, 2))
	SET @ID = CAST(SCOPE_IDENTITY() AS int)
END
ELSE
	UPDATE [dbo].[Szablony] SET [Dane] = @Dane, [Lang] = SUBSTRING(@Dane, CHARINDEX(N'<Language>', @Dane) + 10, 2) WHERE [IDSzablonu] = @ID

IF NOT EXISTS (SELECT 1 FROM [dbo].[Szablony] WHERE [IDTypuSzablonu] = 3 AND [Domyslny] = 1)
	UPDATE [dbo].[Szablony] SET [Domyslny] = 1 WHERE [IDSzablonu] = @IDPL

UPDATE [dbo].[RodzajRuchuMagazynowego] SET [IDSzablonu] = @IDPL
WHERE [IDRodzajuRuchuMagazynowego] IN (1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12)
  AND ([IDSzablonu] IS NULL OR [IDSzablonu] NOT IN (SELECT [IDSzablonu] FROM [dbo].[Szablony]))

INSERT INTO WersjaBazy (Data, Numer) VALUES ('2012-02-13', '2.3.0.0')

-- 2.6.11.0: default print templates of the interbranch transfer (MM, template type 3, Dokumenty):
-- "Przesunięcie międzymagazynowe" (PL) and "Interbranch Transfer Document" (EN). Added when missing, restored
-- over a changed copy (Pomoc > Przywrócenie domyślnych szablonów wydruku reruns this script without its
-- WersjaBazy row). The MM document type gets the Polish one when it has no template or the generic one.
DECLARE @Dane nvarchar(max)
DECLARE @ID int
DECLARE @IDPL int

-- Polish layout
SET @Dane = N'@XML_TEMPLATE{Przesunięcie międzymagazynowe}'
SET @ID = NULL
SELECT TOP 1 @ID = [IDSzablonu] FROM [dbo].[Szablony] WHERE [NazwaSzablonu] = N'Przesunięcie międzymagazynowe' AND [IDTypuSzablonu] = 3 ORDER BY [IDSzablonu]
IF @ID IS NULL
BEGIN
	INSERT INTO [dbo].[Szablony] ([IDTypuSzablonu], [NazwaSzablonu], [Dane], [Domyslny], [CzyZlozony], [Lang])
	VALUES (3, N'Przesunięcie międzymagazynowe', @Dane, 0, 0, SUBSTRING(@Dane, CHARINDEX(N'<Language>', @Dane) + 10, 2))
	SET @ID = CAST(SCOPE_IDENTITY() AS int)
END
ELSE
	UPDATE [dbo].[Szablony] SET [Dane] = @Dane, [Lang] = SUBSTRING(@Dane, CHARINDEX(N'<Language>', @Dane) + 10, 2) WHERE [IDSzablonu] = @ID
SET @IDPL = @ID

-- English layout
SET @Dane = N'@XML_TEMPLATE{Interbranch Transfer Document}'
SET @ID = NULL
SELECT TOP 1 @ID = [IDSzablonu] FROM [dbo].[Szablony] WHERE [NazwaSzablonu] = N'Interbranch Transfer Document' AND [IDTypuSzablonu] = 3 ORDER BY [IDSzablonu]
IF @ID IS NULL
BEGIN
	INSERT INTO [dbo].[Szablony] ([IDTypuSzablonu], [NazwaSzablonu], [Dane], [Domyslny], [CzyZlozony], [Lang])
	VALUES (3, N'Interbranch Transfer Document', @Dane, 0, 0, SUBSTRING(@Dane, CHARINDEX(N'<Language>', @Dane) + 10, 2))
	SET @ID = CAST(SCOPE_IDENTITY() AS int)
END
ELSE
	UPDATE [dbo].[Szablony] SET [Dane] = @Dane, [Lang] = SUBSTRING(@Dane, CHARINDEX(N'<Language>', @Dane) + 10, 2) WHERE [IDSzablonu] = @ID

UPDATE [dbo].[RodzajRuchuMagazynowego] SET [IDSzablonu] = @IDPL
WHERE [IDRodzajuRuchuMagazynowego] = 9
  AND ([IDSzablonu] IS NULL OR [IDSzablonu] NOT IN (SELECT [IDSzablonu] FROM [dbo].[Szablony])
       OR [IDSzablonu] IN (SELECT [IDSzablonu] FROM [dbo].[Szablony] WHERE [NazwaSzablonu] IN (N'Ruch magazynowy', N'Warehouse document')))

INSERT INTO WersjaBazy (Data, Numer) VALUES ('2013-10-11', '2.6.11.0')

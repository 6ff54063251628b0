INSERT INTO [dbo].[Szablony] ([IDTypuSzablonu], [NazwaSzablonu], [Dane], [Domyslny], [CzyZlozony])
VALUES (@Type, @Name, N'', 0, 1)

SELECT CAST(SCOPE_IDENTITY() AS int)

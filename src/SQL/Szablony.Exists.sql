SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[Szablony] WHERE [NazwaSzablonu] = @Name AND [IDTypuSzablonu] = @Type) THEN 1 ELSE 0 END

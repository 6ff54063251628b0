SELECT TOP 1 [IDSzablonu] FROM [dbo].[Szablony] WHERE [NazwaSzablonu] = @Name ORDER BY [IDSzablonu]

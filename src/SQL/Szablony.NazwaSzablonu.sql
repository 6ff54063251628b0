SELECT [NazwaSzablonu] FROM [dbo].[Szablony] WHERE [IDSzablonu] = @IDSzablonu

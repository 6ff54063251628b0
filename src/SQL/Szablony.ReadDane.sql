SELECT [Dane] FROM [dbo].[Szablony] WHERE [IDSzablonu] = @IDSzablonu

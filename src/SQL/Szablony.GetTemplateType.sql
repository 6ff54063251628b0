SELECT [IDTypuSzablonu] FROM [dbo].[Szablony] WHERE [IDSzablonu] = @IDSzablonu

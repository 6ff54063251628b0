DELETE FROM [dbo].[DefaultTemplates] WHERE [IDSzablonu] = @IDSzablonu
DELETE FROM [dbo].[ComplexTemplates] WHERE [IDTemplate] = @IDSzablonu
UPDATE [dbo].[RodzajRuchuMagazynowego] SET [IDSzablonu] = NULL WHERE [IDSzablonu] = @IDSzablonu
DELETE FROM [dbo].[Szablony] WHERE [IDSzablonu] = @IDSzablonu

-- The user who creates a warehouse gets the right to it.
IF EXISTS (SELECT 1 FROM [dbo].[UprawnieniaDoMagazynow] WHERE [IDUzytkownika] = @IdUzytkownika AND [IDMagazynu] = @IdMagazynu)
    UPDATE [dbo].[UprawnieniaDoMagazynow] SET [Uprawniony] = 1 WHERE [IDUzytkownika] = @IdUzytkownika AND [IDMagazynu] = @IdMagazynu;
ELSE
    INSERT INTO [dbo].[UprawnieniaDoMagazynow] ([IDUzytkownika], [IDMagazynu], [Uprawniony]) VALUES (@IdUzytkownika, @IdMagazynu, 1);

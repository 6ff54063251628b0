DELETE FROM [dbo].[UprawnieniaDoMagazynow] WHERE [IDMagazynu] = @IdMagazynu;
DELETE FROM [dbo].[GrupyTowarow] WHERE [IDMagazynu] = @IdMagazynu;
DELETE FROM [dbo].[Magazyn] WHERE [IDMagazynu] = @IdMagazynu;

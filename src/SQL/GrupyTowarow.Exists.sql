SELECT COUNT(*) FROM [dbo].[GrupyTowarow] WHERE [Nazwa] = @Nazwa AND [IDMagazynu] = @IDMagazynu

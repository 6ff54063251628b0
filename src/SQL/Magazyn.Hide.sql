UPDATE [dbo].[Magazyn] SET [Hidden] = @Hidden WHERE [IDMagazynu] = @MagID

UPDATE [dbo].[Magazyn] SET [Nazwa] = @Name, [Symbol] = @Symbol WHERE [IDMagazynu] = @MagID

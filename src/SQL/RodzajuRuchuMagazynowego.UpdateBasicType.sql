UPDATE [dbo].[RodzajRuchuMagazynowego] SET [Nazwa] = @Name, [ShortName] = @ShortName, [IDVatRate] = @VatID WHERE [IDRodzajuRuchuMagazynowego] = @ID

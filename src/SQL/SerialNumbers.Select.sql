SELECT [IDSerialNumber], [Number] FROM [dbo].[SerialNumbers] WHERE [IDElementuRuchuMagazynowego] = @IDElementuRuchuMagazynowego ORDER BY [IDSerialNumber]

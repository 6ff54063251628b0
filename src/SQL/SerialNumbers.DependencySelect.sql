SELECT [IDSerialNumber], [IDElementuRuchuMagazynowego], [Number] FROM [dbo].[SerialNumbers]

SELECT [IDSerialNumber], [Number] FROM [dbo].[SerialNumbers] WHERE [IDElementuRuchuMagazynowego] = @IDElementuPZ ORDER BY [Number]

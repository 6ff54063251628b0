SELECT TOP 1 [Data] FROM [dbo].[WersjaBazy] ORDER BY [IDWersjiBazy] DESC

SELECT TOP 1 [Numer] FROM [dbo].[WersjaBazy] ORDER BY [IDWersjiBazy] DESC

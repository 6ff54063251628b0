SELECT TOP 1 [Numer] FROM @TablePrefix.[WersjaBazy] ORDER BY [IDWersjiBazy] DESC

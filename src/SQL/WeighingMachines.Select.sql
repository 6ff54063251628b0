SELECT w.[IDWeighingMachine], w.[Name] AS [Nazwa], w.[Host], w.[Port], w.[LivePort], w.[Factor] AS [Współczynnik], j.[Nazwa] AS [Jednostka]
FROM [dbo].[WeighingMachines] w
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = w.[IDUnit]

SELECT b.[IDBiblioteki], b.[NazwaBiblioteki] AS [Nazwa biblioteki], b.[KodBiblioteki] AS [Kod biblioteki],
       eb.[Ilosc] AS [Ilość w bibliotece], eb.[Cena] AS [Cena w bibliotece],
       [dbo].[LibAmountOnStock](b.[IDBiblioteki]) AS [Ilość na stanie]
FROM [dbo].[ElementBiblioteki] eb
JOIN [dbo].[Biblioteka] b ON b.[IDBiblioteki] = eb.[IDBiblioteki]
WHERE eb.[IDTowaru] = @ItemID

SELECT eb.[IDElementuBiblioteki], t.[IDTowaru], t.[Nazwa], t.[KodKreskowy] AS [Kod kreskowy],
       eb.[Ilosc] AS [Ilość], j.[Nazwa] AS [Jednostka], [dbo].[ItemOnStock](t.[IDTowaru]) AS [Stan],
       ISNULL(eb.[CenaZakupu], ISNULL(t.[CenaZakupu], 0)) AS [Cena zakupu],
       eb.[Ilosc] * ISNULL(eb.[CenaZakupu], ISNULL(t.[CenaZakupu], 0)) AS [Wartość zakupu] @DEDICATED_ElementBiblioteki_ALL_eb 
FROM [dbo].[ElementBiblioteki] eb
JOIN [dbo].[Towar] t ON t.[IDTowaru] = eb.[IDTowaru]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
WHERE eb.[IDBiblioteki] = @IDBiblioteki

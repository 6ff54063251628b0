SELECT Towar.[IDTowaru], Towar.[Nazwa], Towar.[KodKreskowy], JednostkaMiary.[Nazwa] AS [Jednostka], Towar.[CenaZakupu], Towar.[CenaSprzedazy],
    [dbo].[ItemOnStock](Towar.[IDTowaru]) AS [Stan] @DEDICATED_Towar_ALL 
FROM [dbo].[Towar] Towar LEFT JOIN [dbo].[JednostkaMiary] JednostkaMiary ON JednostkaMiary.[IDJednostkiMiary] = Towar.[IDJednostkiMiary]
WHERE Towar.[IDTowaru] IN (@IDs)

SELECT Towar.[IDTowaru], Towar.[Nazwa], Towar.[KodKreskowy] AS [Kod kreskowy], JednostkaMiary.[Nazwa] AS [Jednostka],
    GrupyTowarow.[Nazwa] AS [Grupa], [dbo].[ItemOnStock](Towar.[IDTowaru]) AS [Stan],
    [dbo].[ItemOnStockValue](Towar.[IDTowaru]) AS [Wartość],
    Towar.[CenaZakupu] AS [Cena Zakupu], Towar.[CenaSprzedazy] AS [Cena sprzedaży netto], Towar.[Uwagi] @DEDICATED_Towar_ALL 
FROM [dbo].[Towar] Towar
LEFT JOIN [dbo].[JednostkaMiary] JednostkaMiary ON JednostkaMiary.[IDJednostkiMiary] = Towar.[IDJednostkiMiary]
LEFT JOIN [dbo].[GrupyTowarow] GrupyTowarow ON GrupyTowarow.[IDGrupyTowarow] = Towar.[IDGrupyTowarow]
WHERE Towar.[IDTowaru] IN (@IDS)

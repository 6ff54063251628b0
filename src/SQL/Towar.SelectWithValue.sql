SELECT t.[IDTowaru], t.[Nazwa], t.[KodKreskowy], j.[Nazwa] AS [NazwaJednostki],
    [dbo].[IloscTowaru](t.[IDTowaru], NULL, @DataMax, NULL) AS [IloscTowaru],
    [dbo].[ItemAvgPurchasePrice](t.[IDTowaru], @DataMax) AS [WartoscTowaru]
FROM [dbo].[Towar] t LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
WHERE t.[IDTowaru] = @IDTowaru

SELECT t.[IDTowaru], t.[Nazwa], t.[KodKreskowy], j.[Nazwa] AS [NazwaJednostki],
    [dbo].[IloscTowaru](t.[IDTowaru], NULL, @Date, NULL) AS [AktualnyStan], CAST(ISNULL(t.[Usluga], 0) AS int) AS [Usluga],
    t.[CenaZakupu], t.[CenaSprzedazy], t.[DomyslnaMarza], t.[OkresPrzydatnosci]
FROM [dbo].[Towar] t LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
WHERE t.[IDTowaru] = @IDTowaru
UNION ALL
SELECT -b.[IDBiblioteki], b.[NazwaBiblioteki], b.[KodBiblioteki], N'kpl.',
    [dbo].[LibAmountOnStock](b.[IDBiblioteki]), 0, [dbo].[LibPurchasePrice](b.[IDBiblioteki]), [dbo].[LibSellPrice](b.[IDBiblioteki]), 0, 0
FROM [dbo].[Biblioteka] b WHERE b.[IDBiblioteki] = -@IDTowaru

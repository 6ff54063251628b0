SELECT t.[IDTowaru], t.[Nazwa], t.[KodKreskowy] AS [Kod kreskowy], j.[Nazwa] AS [Jednostka], g.[Nazwa] AS [Grupa],
    t.[CenaZakupu] AS [Cena zakupu], t.[CenaSprzedazy] AS [Cena sprzedaży]
FROM [dbo].[Towar] t
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
LEFT JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = t.[IDGrupyTowarow]
WHERE t.[IDMagazynu] = @MagID AND ISNULL(t.[Archiwalny], 0) = 0

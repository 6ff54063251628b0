-- Base query of dedicated reports: lines of warehouse documents.
SELECT e.[IDElementuRuchuMagazynowego], m.[IDRuchuMagazynowego], m.[IDMagazynu], mg.[Nazwa] AS [Magazyn], m.[NrDokumentu] AS [Numer dokumentu], m.[Data],
    r.[Nazwa] AS [Rodzaj dokumentu], k.[Nazwa] AS [Kontrahent], t.[Nazwa] AS [Towar], t.[KodKreskowy] AS [Kod kreskowy], g.[Nazwa] AS [Grupa],
    j.[Nazwa] AS [Jednostka], e.[Ilosc] AS [Ilość], e.[CenaJednostkowa] AS [Cena jednostkowa],
    CAST(e.[Ilosc] * ISNULL(e.[CenaJednostkowa], 0) AS decimal(18,2)) AS [Wartość], e.[NumerSerii] AS [Numer serii], e.[DataWaznosci] AS [Data ważności],
    e.[Uwagi] @DEDICATED_ElementRuchuMagazynowego_ALL_e 
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = m.[IDRodzajuRuchuMagazynowego]
LEFT JOIN [dbo].[Magazyn] mg ON mg.[IDMagazynu] = m.[IDMagazynu]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = m.[IDKontrahenta]
LEFT JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
LEFT JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = t.[IDGrupyTowarow]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]

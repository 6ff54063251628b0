-- Libraries (sets) the item belongs to.
SELECT b.[IDBiblioteki], b.[NazwaBiblioteki] AS [Nazwa biblioteki], b.[KodBiblioteki] AS [Kod biblioteki], mg.[Nazwa] AS [Magazyn],
    CAST(e.[Ilosc] AS decimal(18,4)) AS [Ilość w bibliotece]
FROM [dbo].[ElementBiblioteki] e
JOIN [dbo].[Biblioteka] b ON b.[IDBiblioteki] = e.[IDBiblioteki]
LEFT JOIN [dbo].[Magazyn] mg ON mg.[IDMagazynu] = b.[IDMagazynu]
WHERE e.[IDTowaru] = @IDTowaru

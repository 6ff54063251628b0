-- Physical inventory sheet: the warehouse's stock on a date, numbered by item name.
SELECT ROW_NUMBER() OVER (ORDER BY t.[Nazwa], t.[IDTowaru]) AS [Nr], t.[IDTowaru], t.[Nazwa], t.[KodKreskowy] AS [Kod kreskowy], j.[Nazwa] AS [Jednostka],
    CAST(s.[ilosc] AS decimal(18,4)) AS [Stan],
    CAST(CASE WHEN s.[ilosc] <> 0 THEN s.[wartosc] / s.[ilosc] ELSE 0 END AS decimal(18,4)) AS [Cena jednostkowa],
    CAST(s.[wartosc] AS decimal(18,2)) AS [Wartość]
FROM [dbo].[StanyWDniu](@Date) s
JOIN [dbo].[Towar] t ON t.[IDTowaru] = s.[IDTowaru]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
WHERE s.[IDMagazynu] = @MagID

-- Age of the warehouse's stock on a date: what is left of each delivery, by the delivery's age in days.
-- The item, its stock and the stock of each age come first: the window's grid shows a new layout's first ten columns.
SELECT t.[IDTowaru], t.[Nazwa] AS [Towar], j.[Nazwa] AS [Jednostka],
    CAST(SUM(a.[ilosc]) AS decimal(18,4)) AS [Stan],
    CAST(SUM(a.[ilosc] * a.[Cena]) AS decimal(18,2)) AS [Wartość],
    CAST(SUM(CASE WHEN a.[Dni] <= 30 THEN a.[ilosc] ELSE 0 END) AS decimal(18,4)) AS [0-30 dni],
    CAST(SUM(CASE WHEN a.[Dni] BETWEEN 31 AND 60 THEN a.[ilosc] ELSE 0 END) AS decimal(18,4)) AS [31-60 dni],
    CAST(SUM(CASE WHEN a.[Dni] BETWEEN 61 AND 90 THEN a.[ilosc] ELSE 0 END) AS decimal(18,4)) AS [61-90 dni],
    CAST(SUM(CASE WHEN a.[Dni] BETWEEN 91 AND 180 THEN a.[ilosc] ELSE 0 END) AS decimal(18,4)) AS [91-180 dni],
    CAST(SUM(CASE WHEN a.[Dni] BETWEEN 181 AND 365 THEN a.[ilosc] ELSE 0 END) AS decimal(18,4)) AS [181-365 dni],
    CAST(SUM(CASE WHEN a.[Dni] > 365 THEN a.[ilosc] ELSE 0 END) AS decimal(18,4)) AS [Powyżej 365 dni],
    t.[KodKreskowy] AS [Kod kreskowy], g.[Nazwa] AS [Grupa],
    CAST(SUM(CASE WHEN a.[Dni] <= 30 THEN a.[ilosc] * a.[Cena] ELSE 0 END) AS decimal(18,2)) AS [Wartość 0-30 dni],
    CAST(SUM(CASE WHEN a.[Dni] BETWEEN 31 AND 60 THEN a.[ilosc] * a.[Cena] ELSE 0 END) AS decimal(18,2)) AS [Wartość 31-60 dni],
    CAST(SUM(CASE WHEN a.[Dni] BETWEEN 61 AND 90 THEN a.[ilosc] * a.[Cena] ELSE 0 END) AS decimal(18,2)) AS [Wartość 61-90 dni],
    CAST(SUM(CASE WHEN a.[Dni] BETWEEN 91 AND 180 THEN a.[ilosc] * a.[Cena] ELSE 0 END) AS decimal(18,2)) AS [Wartość 91-180 dni],
    CAST(SUM(CASE WHEN a.[Dni] BETWEEN 181 AND 365 THEN a.[ilosc] * a.[Cena] ELSE 0 END) AS decimal(18,2)) AS [Wartość 181-365 dni],
    CAST(SUM(CASE WHEN a.[Dni] > 365 THEN a.[ilosc] * a.[Cena] ELSE 0 END) AS decimal(18,2)) AS [Wartość powyżej 365 dni]
FROM (SELECT s.[IDTowaru], s.[ilosc], ISNULL(s.[CenaJednostkowa], 0) AS [Cena], DATEDIFF(day, s.[DataDokumentu], @Data) AS [Dni]
      FROM [dbo].[StanySzczegolowo](@Data) s
      WHERE s.[IDMagazynu] = @IDMagazynu AND s.[ilosc] > 0) a
JOIN [dbo].[Towar] t ON t.[IDTowaru] = a.[IDTowaru]
LEFT JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = t.[IDGrupyTowarow]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
WHERE (@IDGrupyTowarow IS NULL OR @IDGrupyTowarow = 0 OR t.[IDGrupyTowarow] = @IDGrupyTowarow)
  AND (@IDTowaru IS NULL OR t.[IDTowaru] = @IDTowaru)
GROUP BY t.[IDTowaru], t.[Nazwa], t.[KodKreskowy], g.[Nazwa], j.[Nazwa]

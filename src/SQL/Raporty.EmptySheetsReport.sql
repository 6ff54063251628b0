-- Blank physical inventory sheet: the warehouse's items (of a group, when chosen) with their present stock.
SELECT ROW_NUMBER() OVER (ORDER BY t.[Nazwa], t.[IDTowaru]) AS [Nr], t.[IDTowaru], t.[Nazwa], t.[KodKreskowy] AS [Kod kreskowy], j.[Nazwa] AS [Jednostka],
    CAST(NULL AS decimal(18,4)) AS [Ilość spisana],
    CAST([dbo].[IloscTowaru](t.[IDTowaru], NULL, NULL, @MagID) AS decimal(18,4)) AS [Aktualny stan],
    CAST(CASE WHEN [dbo].[IloscTowaru](t.[IDTowaru], NULL, NULL, @MagID) <> 0
              THEN [dbo].[WartoscTowaru](t.[IDTowaru], NULL, @MagID) / [dbo].[IloscTowaru](t.[IDTowaru], NULL, NULL, @MagID) ELSE t.[CenaZakupu] END AS decimal(18,4)) AS [Cena jednostkowa],
    CAST([dbo].[WartoscTowaru](t.[IDTowaru], NULL, @MagID) AS decimal(18,2)) AS [Aktualna wartość]
FROM [dbo].[Towar] t
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
WHERE t.[IDMagazynu] = @MagID AND ISNULL(t.[Usluga], 0) = 0 AND ISNULL(t.[Archiwalny], 0) = 0
  AND (@GroupID IS NULL OR @GroupID <= 0 OR t.[IDGrupyTowarow] = @GroupID)

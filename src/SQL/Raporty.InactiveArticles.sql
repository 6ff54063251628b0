-- Items of the warehouse with no issue since @DataOd: their last receipt and issue, stock and value
-- (only items on stock when asked).
SELECT t.[IDTowaru], t.[Nazwa] AS [Towar], t.[KodKreskowy] AS [Kod kreskowy], g.[Nazwa] AS [Grupa], j.[Nazwa] AS [Jednostka],
    (SELECT MAX(m.[Data]) FROM [dbo].[ElementRuchuMagazynowego] e JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
     WHERE e.[IDTowaru] = t.[IDTowaru] AND m.[Operator] = 1) AS [Ostatnie przyjęcie],
    (SELECT MAX(m.[Data]) FROM [dbo].[ElementRuchuMagazynowego] e JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
     WHERE e.[IDTowaru] = t.[IDTowaru] AND m.[Operator] = -1) AS [Ostatnie wydanie],
    CAST([dbo].[IloscTowaru](t.[IDTowaru], NULL, NULL, @IDMagazynu) AS decimal(18,4)) AS [Stan],
    CAST([dbo].[WartoscTowaru](t.[IDTowaru], NULL, @IDMagazynu) AS decimal(18,2)) AS [Wartość]
FROM [dbo].[Towar] t
LEFT JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = t.[IDGrupyTowarow]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
WHERE t.[IDMagazynu] = @IDMagazynu AND ISNULL(t.[Usluga], 0) = 0 AND ISNULL(t.[Archiwalny], 0) = 0
  AND (@IDGrupyTowarow IS NULL OR @IDGrupyTowarow = 0 OR t.[IDGrupyTowarow] = @IDGrupyTowarow)
  AND NOT EXISTS (SELECT 1 FROM [dbo].[ElementRuchuMagazynowego] e JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
                  WHERE e.[IDTowaru] = t.[IDTowaru] AND m.[Operator] = -1 AND m.[Data] >= @DataOd)
  AND (@TylkoNaStanie = 0 OR [dbo].[IloscTowaru](t.[IDTowaru], NULL, NULL, @IDMagazynu) > 0)

-- Items of the stocktaking sheet whose quantity differs from the stock of the sheet's warehouse on the
-- correction date (documents up to that date, each quantity signed by its document type's operator).
SELECT s.[IDTowaru], t.[Nazwa], s.[Ilosc]
FROM (
    SELECT e.[IDTowaru], SUM(ISNULL(e.[Ilosc], 0)) AS [Ilosc]
    FROM [dbo].[ElementRuchuMagazynowego] e
    WHERE e.[IDRuchuMagazynowego] = @IDArkusza
    GROUP BY e.[IDTowaru]
) s
INNER JOIN [dbo].[Towar] t ON t.[IDTowaru] = s.[IDTowaru]
WHERE s.[Ilosc] <> ISNULL((
    SELECT SUM(ISNULL(e2.[Ilosc], 0) * rr.[Operator])
    FROM [dbo].[ElementRuchuMagazynowego] e2
    INNER JOIN [dbo].[RuchMagazynowy] r2 ON r2.[IDRuchuMagazynowego] = e2.[IDRuchuMagazynowego]
    INNER JOIN [dbo].[RodzajRuchuMagazynowego] rr ON rr.[IDRodzajuRuchuMagazynowego] = r2.[IDRodzajuRuchuMagazynowego]
    WHERE e2.[IDTowaru] = s.[IDTowaru]
      AND r2.[Data] <= @DataKorekty
      AND r2.[IDMagazynu] = (SELECT [IDMagazynu] FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @IDArkusza)
      AND ISNULL(rr.[Operator], 0) <> 0 AND [dbo].[OBCutOff](r2.[IDRuchuMagazynowego], r2.[IDMagazynu], r2.[Data], @DataKorekty) = 0
), 0)

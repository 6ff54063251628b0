-- Whole sets the stock of the library's items makes on @Date (@LocationID 0: whole stock).
SELECT CAST(CASE WHEN ISNULL(MIN(FLOOR(s.[Stan] / s.[Ilosc])), 0) < 0 THEN 0 ELSE ISNULL(MIN(FLOOR(s.[Stan] / s.[Ilosc])), 0) END AS int)
FROM (
    SELECT eb.[Ilosc],
           CASE WHEN @LocationID > 0 THEN
               ISNULL((SELECT SUM(e.[Ilosc] * m.[Operator]) FROM [dbo].[ElementRuchuMagazynowego] e
                       JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
                       WHERE e.[IDTowaru] = eb.[IDTowaru] AND e.[IDWarehouseLocation] = @LocationID AND m.[Data] <= @Date
                         AND [dbo].[OBCutOff](m.[IDRuchuMagazynowego], m.[IDMagazynu], m.[Data], @Date) = 0), 0)
           ELSE [dbo].[IloscTowaru](eb.[IDTowaru], NULL, @Date, NULL) END AS [Stan]
    FROM [dbo].[ElementBiblioteki] eb
    JOIN [dbo].[Towar] t ON t.[IDTowaru] = eb.[IDTowaru]
    WHERE eb.[IDBiblioteki] = @LibraryID AND eb.[Ilosc] > 0 AND ISNULL(t.[Usluga], 0) = 0
) s

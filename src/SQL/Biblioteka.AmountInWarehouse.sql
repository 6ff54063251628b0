-- Whole sets the stock of the library's items in the warehouse makes on @Date.
SELECT CAST(CASE WHEN ISNULL(MIN(FLOOR(s.[Stan] / s.[Ilosc])), 0) < 0 THEN 0 ELSE ISNULL(MIN(FLOOR(s.[Stan] / s.[Ilosc])), 0) END AS decimal(18,4))
FROM (
    SELECT eb.[Ilosc], [dbo].[IloscTowaru](eb.[IDTowaru], NULL, @Date, @MagID) AS [Stan]
    FROM [dbo].[ElementBiblioteki] eb
    JOIN [dbo].[Towar] t ON t.[IDTowaru] = eb.[IDTowaru]
    WHERE eb.[IDBiblioteki] = @LibID AND eb.[Ilosc] > 0 AND ISNULL(t.[Usluga], 0) = 0
) s

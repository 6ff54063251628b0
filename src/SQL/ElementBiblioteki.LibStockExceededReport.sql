SELECT s.[IDTowaru], s.[Nazwa], s.[Kod kreskowy], s.[Potrzebna ilość], s.[Stan], s.[Potrzebna ilość] - s.[Stan] AS [Brakuje]
FROM (
    SELECT t.[IDTowaru], t.[Nazwa], t.[KodKreskowy] AS [Kod kreskowy], eb.[Ilosc] * @ElementAmount AS [Potrzebna ilość],
           [dbo].[IloscTowaru](t.[IDTowaru], NULL, @Date, NULL) AS [Stan]
    FROM [dbo].[ElementBiblioteki] eb
    JOIN [dbo].[Towar] t ON t.[IDTowaru] = eb.[IDTowaru]
    WHERE eb.[IDBiblioteki] = @LibID AND ISNULL(t.[Usluga], 0) = 0
) s
WHERE s.[Stan] < s.[Potrzebna ilość]

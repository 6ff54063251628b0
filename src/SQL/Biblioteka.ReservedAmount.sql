-- Sets held by reservations of the library's items in [@Date, @EndDate] (@EndDate NULL: open end):
-- the element whose reservations take the most sets decides.
SELECT CAST(ISNULL(MAX(CEILING([dbo].[ItemReservedAmount](eb.[IDTowaru], @Date, @EndDate) / eb.[Ilosc])), 0) AS int)
FROM [dbo].[ElementBiblioteki] eb
WHERE eb.[IDBiblioteki] = @LibraryID AND eb.[Ilosc] > 0

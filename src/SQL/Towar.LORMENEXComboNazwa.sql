SELECT MAX(t.[IDTowaru]) AS [IDTowaru], t.[Nazwa]
FROM [dbo].[Towar] t
WHERE ISNULL(t.[Archiwalny], 0) = 0
GROUP BY t.[Nazwa]

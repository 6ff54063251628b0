-- Items of warehouse A with no item of the same name in warehouse B.
SELECT a.[IDTowaru], a.[Nazwa]
FROM [dbo].[Towar] a
WHERE a.[IDMagazynu] = @IDMagazynuA AND ISNULL(a.[Archiwalny], 0) = 0
  AND NOT EXISTS (SELECT 1 FROM [dbo].[Towar] b WHERE b.[IDMagazynu] = @IDMagazynuB AND b.[Nazwa] = a.[Nazwa])
ORDER BY a.[Nazwa]

SELECT DISTINCT t.[Nazwa]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RuchMagazynowy] d ON d.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
WHERE e.[IDRuchuMagazynowego] = @DocID AND ISNULL(t.[Usluga], 0) = 0
  AND ABS(e.[Ilosc]) > [dbo].[IloscTowaru](e.[IDTowaru], '1900-01-01', @DocDate, d.[IDMagazynu])

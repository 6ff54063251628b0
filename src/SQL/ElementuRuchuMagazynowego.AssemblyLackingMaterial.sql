SELECT e.[IDTowaru], t.[Nazwa] AS [Nazwa], CAST(-SUM(e.[Ilosc]) AS decimal(18,4)) AS [Potrzebna ilość],
       CAST([dbo].[IloscTowaru](e.[IDTowaru], '1900-01-01', m.[Data], m.[IDMagazynu]) AS decimal(18,4)) AS [Stan]
FROM [dbo].[ElementRuchuMagazynowego] e JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
LEFT JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
WHERE e.[IDRuchuMagazynowego] = @DocID AND e.[Ilosc] < 0
GROUP BY e.[IDTowaru], t.[Nazwa], m.[Data], m.[IDMagazynu]
HAVING -SUM(e.[Ilosc]) > [dbo].[IloscTowaru](e.[IDTowaru], '1900-01-01', m.[Data], m.[IDMagazynu]) - 0

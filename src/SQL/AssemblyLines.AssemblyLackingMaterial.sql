SELECT al.[IDItem] AS [IDTowaru], t.[Nazwa] AS [Nazwa], CAST(SUM(al.[Quantity]) AS decimal(18,4)) AS [Potrzebna ilość],
       CAST([dbo].[IloscTowaru](al.[IDItem], '1900-01-01', m.[Data], m.[IDMagazynu]) AS decimal(18,4)) AS [Stan]
FROM [dbo].[AssemblyLines] al JOIN [dbo].[RuchMagazynowy] m ON m.[IDAssembly] = al.[IDAssembly]
LEFT JOIN [dbo].[Towar] t ON t.[IDTowaru] = al.[IDItem]
WHERE m.[IDRuchuMagazynowego] = @DocID
GROUP BY al.[IDItem], t.[Nazwa], m.[Data], m.[IDMagazynu]
HAVING SUM(al.[Quantity]) > [dbo].[IloscTowaru](al.[IDItem], '1900-01-01', m.[Data], m.[IDMagazynu])

SELECT m.[IDMagazynu], m.[Nazwa] AS [NazwaMagazynu], t.[IDTowaru],
    [dbo].[ItemOnStock](t.[IDTowaru]) AS [Stan], ROUND([dbo].[ItemAvgPurchasePrice](t.[IDTowaru], NULL), @DecimalPrec) AS [Cena]
FROM [dbo].[Towar] s
JOIN [dbo].[Towar] t ON t.[Nazwa] = s.[Nazwa] AND ISNULL(t.[KodKreskowy], '') = ISNULL(s.[KodKreskowy], '') AND ISNULL(t.[Archiwalny], 0) = 0
JOIN [dbo].[Magazyn] m ON m.[IDMagazynu] = t.[IDMagazynu]
WHERE s.[IDTowaru] = @IDTowaru

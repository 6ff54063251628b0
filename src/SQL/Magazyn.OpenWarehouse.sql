SELECT m.[IDMagazynu], m.[Nazwa], m.[Symbol],
    (SELECT COUNT(*) FROM [dbo].[Towar] t WHERE t.[IDMagazynu] = m.[IDMagazynu] AND ISNULL(t.[Archiwalny], 0) = 0) AS [Ilość towarów],
    (SELECT COUNT(*) FROM [dbo].[RuchMagazynowy] r WHERE r.[IDMagazynu] = m.[IDMagazynu]) AS [Ilość dokumentów],
    ROUND(ISNULL((SELECT SUM([dbo].[ItemOnStockValue](t.[IDTowaru])) FROM [dbo].[Towar] t WHERE t.[IDMagazynu] = m.[IDMagazynu] AND ISNULL(t.[Usluga], 0) = 0), 0), @Prec) AS [Wartość magazynu]
FROM [dbo].[Magazyn] m
JOIN [dbo].[UprawnieniaDoMagazynow] u ON u.[IDMagazynu] = m.[IDMagazynu] AND u.[IDUzytkownika] = @IDUzytkownika AND u.[Uprawniony] = 1
WHERE ISNULL(m.[Hidden], 0) = 0

SELECT m.[IDMagazynu], m.[Nazwa] AS [NazwaMagazynu], t.[IDTowaru],
    [dbo].[IloscTowaru](t.[IDTowaru], NULL, @Date, NULL) AS [Stan], ROUND([dbo].[ItemAvgPurchasePrice](t.[IDTowaru], NULL), @DecimalPrec) AS [Cena]
FROM [dbo].[Magazyn] m
JOIN [dbo].[UprawnieniaDoMagazynow] u ON u.[IDMagazynu] = m.[IDMagazynu] AND u.[IDUzytkownika] = @IDUzytkownika AND u.[Uprawniony] = 1
LEFT JOIN (SELECT [IDMagazynu], MIN([IDTowaru]) AS [IDTowaru] FROM [dbo].[Towar]
    WHERE [Nazwa] = @Nazwa AND ISNULL([KodKreskowy], '') = ISNULL(@KodKreskowy, '') AND [IDJednostkiMiary] = @IDJednostkiMiary AND ISNULL([Archiwalny], 0) = 0
    GROUP BY [IDMagazynu]) t ON t.[IDMagazynu] = m.[IDMagazynu]
WHERE ISNULL(m.[Hidden], 0) = 0

SELECT Towar.[IDTowaru], Towar.[Nazwa], Towar.[KodKreskowy] AS [Kod kreskowy], JednostkaMiary.[Nazwa] AS [Jednostka],
    GrupyTowarow.[Nazwa] AS [Grupa], [dbo].[ItemOnStock](Towar.[IDTowaru]) AS [Stan],
    Towar.[StanMinimalny] AS [Stan minimalny], Towar.[StanMaksymalny] AS [Stan maksymalny],
    Towar.[CenaZakupu] AS [Cena zakupu], Towar.[CenaSprzedazy] AS [Cena sprzedaży],
    CAST(Towar.[CenaSprzedazy] * (100 + ISNULL(VatRates.[Rate], 0)) / 100 AS decimal(18,4)) AS [Cena sprzedaży brutto],
    Magazyn.[Nazwa] AS [Magazyn], Towar.[Uwagi] @DEDICATED_Towar_ALL 
FROM [dbo].[Towar] Towar
LEFT JOIN [dbo].[JednostkaMiary] JednostkaMiary ON JednostkaMiary.[IDJednostkiMiary] = Towar.[IDJednostkiMiary]
LEFT JOIN [dbo].[GrupyTowarow] GrupyTowarow ON GrupyTowarow.[IDGrupyTowarow] = Towar.[IDGrupyTowarow]
LEFT JOIN [dbo].[VatRates] VatRates ON VatRates.[IDVatRate] = Towar.[IDVatRate]
LEFT JOIN [dbo].[Magazyn] Magazyn ON Magazyn.[IDMagazynu] = Towar.[IDMagazynu]
WHERE @WHERE_SUBCLAUSE (Towar.[IDMagazynu] = @IDMagazynu OR (@Wszedzie = 1 AND Towar.[IDMagazynu] IN
        (SELECT u.[IDMagazynu] FROM [dbo].[UprawnieniaDoMagazynow] u WHERE u.[IDUzytkownika] = @IDUzytkownika AND u.[Uprawniony] = 1)))
    AND (@Grupa = '' OR GrupyTowarow.[Nazwa] = @Grupa)
    AND (@GroupID IS NULL OR Towar.[IDGrupyTowarow] = @GroupID)
    AND (@FiltrNumeru IS NULL OR Towar.[KodKreskowy] LIKE @FiltrNumeru)
    AND ((@Towary = 1 AND ISNULL(Towar.[Usluga], 0) = 0) OR (@Uslugi = 1 AND ISNULL(Towar.[Usluga], 0) <> 0))
    AND (@Archiwum = 1 OR ISNULL(Towar.[Archiwalny], 0) = 0)
    AND (@Product = 0 OR Towar.[Produkt] = 1)
    AND (@StanMagOper IS NULL OR @StanMagOper = '---'
        OR (@StanMagOper = '<' AND [dbo].[ItemOnStock](Towar.[IDTowaru]) < @StanMag)
        OR (@StanMagOper = '<=' AND [dbo].[ItemOnStock](Towar.[IDTowaru]) <= @StanMag)
        OR (@StanMagOper = '=' AND [dbo].[ItemOnStock](Towar.[IDTowaru]) = @StanMag)
        OR (@StanMagOper = '>' AND [dbo].[ItemOnStock](Towar.[IDTowaru]) > @StanMag)
        OR (@StanMagOper = '>=' AND [dbo].[ItemOnStock](Towar.[IDTowaru]) >= @StanMag))
    AND (@StanMin = -1 OR [dbo].[ItemOnStock](Towar.[IDTowaru]) < ISNULL(Towar.[StanMinimalny], 0))
    AND (@StanMax = -1 OR [dbo].[ItemOnStock](Towar.[IDTowaru]) > Towar.[StanMaksymalny])

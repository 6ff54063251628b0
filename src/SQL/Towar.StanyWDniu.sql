SELECT t.[IDTowaru], [dbo].[IloscTowaru](t.[IDTowaru], NULL, @Date, NULL) AS [Ilosc],
    [dbo].[WartoscTowaru](t.[IDTowaru], @Date, NULL) AS [Wartosc], t.[CenaSprzedazy], t.[Nazwa]
FROM [dbo].[Towar] t
WHERE t.[IDMagazynu] = @MagID AND ISNULL(t.[Usluga], 0) = 0 AND [dbo].[IloscTowaru](t.[IDTowaru], NULL, @Date, NULL) <> 0

SELECT e.[IDElementuRuchuMagazynowego], e.[IDRuchuMagazynowego], e.[IDTowaru], e.[IDRodzic],
       t.[Nazwa] AS [Nazwa], t.[KodKreskowy] AS [Kod kreskowy], CAST(e.[Ilosc] AS decimal(18,4)) AS [Ilość], j.[Nazwa] AS [Jednostka],
       CAST(e.[CenaJednostkowa] AS decimal(18,4)) AS [Cena], CAST(e.[Ilosc] * e.[CenaJednostkowa] AS decimal(18,2)) AS [Wartość],
       CAST(e.[CenaJednostkowa] * (1 + ISNULL(v.[Rate], 0) / 100.0) AS decimal(18,4)) AS [Cena brutto],
       CAST(e.[Ilosc] * e.[CenaJednostkowa] * (1 + ISNULL(v.[Rate], 0) / 100.0) AS decimal(18,2)) AS [Wartość brutto],
       e.[NumerSerii] AS [Numer Serii], e.[DataWaznosci] AS [Data ważności],
       ISNULL(e.[NumerSerii], N'') + CASE WHEN e.[DataWaznosci] IS NULL THEN N'' ELSE N' ' + CONVERT(nvarchar(10), e.[DataWaznosci], 120) END AS [Seria i data ważności],
       e.[Uwagi] AS [Uwagi], wl.[LocationCode] AS [Kod lokalizacji], wl.[LocationName] AS [Nazwa lokalizacji],
       CAST(t.[CenaZakupu] AS decimal(18,4)) AS [Cena zakupu], CAST(t.[CenaZakupu] AS decimal(18,4)) AS [Sugerowana cena zakupu],
       CAST(t.[CenaSprzedazy] AS decimal(18,4)) AS [Cena sprzedaży], CAST(t.[CenaSprzedazy] * (1 + ISNULL(v.[Rate], 0) / 100.0) AS decimal(18,4)) AS [Cena sprzedaży brutto],
       CAST(t.[CenaSprzedazy] AS decimal(18,4)) AS [Domyślna cena sprzedaży], CAST(e.[Ilosc] * t.[CenaSprzedazy] AS decimal(18,2)) AS [Domyślna wartość sprzedaży],
       CAST(e.[CurrencyPrice] AS decimal(18,4)) AS [Cena w walucie obcej], CAST(e.[Ilosc] * e.[CurrencyPrice] AS decimal(18,2)) AS [Wartość w walucie obcej],
       (SELECT c.[Symbol] FROM [dbo].[Currencies] c WHERE c.[IDCurrency] = @DocCurrID) AS [Waluta obca], @BaseCurr AS [Waluta bazowa],
       (SELECT COUNT(*) FROM [dbo].[SerialNumbers] s WHERE s.[IDElementuRuchuMagazynowego] = e.[IDElementuRuchuMagazynowego]) AS [Numery seryjne],
       (SELECT COUNT(*) FROM [dbo].[ItemComponents] ic WHERE ic.[IDItem] = e.[IDTowaru]) AS [Ilość składowych],
       (SELECT o.[Number] FROM [dbo].[OrderLines] ol JOIN [dbo].[Orders] o ON o.[IDOrder] = ol.[IDOrder] WHERE ol.[IDOrderLine] = e.[IDOrderLine]) AS [Realizowane zamówienie],
       wz.[Nazwa] AS [Z Magazynu], wd.[Nazwa] AS [Do Magazynu],
       (SELECT dl.[LocationCode] FROM [dbo].[ElementRuchuMagazynowego] de JOIN [dbo].[WarehouseLocations] dl ON dl.[IDWarehouseLocation] = de.[IDWarehouseLocation]
        WHERE de.[IDRodzic] = e.[IDElementuRuchuMagazynowego]) AS [Lokalizacja docelowa],
       (SELECT MIN(sl.[LocationCode]) FROM [dbo].[ZaleznosciPZWZ] z JOIN [dbo].[ElementRuchuMagazynowego] se ON se.[IDElementuRuchuMagazynowego] = z.[IDElementuPZ]
        JOIN [dbo].[WarehouseLocations] sl ON sl.[IDWarehouseLocation] = se.[IDWarehouseLocation] WHERE z.[IDElementuWZ] = e.[IDElementuRuchuMagazynowego]) AS [Lokalizacje źródłowe],
       (SELECT CAST(de.[CenaJednostkowa] AS decimal(18,4)) FROM [dbo].[ElementRuchuMagazynowego] de WHERE de.[IDRodzic] = e.[IDElementuRuchuMagazynowego]) AS [Cena w magazynie docelowym],
       CAST([dbo].[IloscTowaru](e.[IDTowaru], '1900-01-01', m.[Data], m.[IDMagazynu]) AS decimal(18,4)) AS [Stan magazynowy],
       CAST(e.[Ilosc] - [dbo].[IloscTowaru](e.[IDTowaru], '1900-01-01', m.[Data], m.[IDMagazynu]) AS decimal(18,4)) AS [Różnica]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
LEFT JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
LEFT JOIN [dbo].[VatRates] v ON v.[IDVatRate] = t.[IDVatRate]
LEFT JOIN [dbo].[WarehouseLocations] wl ON wl.[IDWarehouseLocation] = e.[IDWarehouseLocation]
LEFT JOIN [dbo].[Magazyn] wz ON wz.[IDMagazynu] = m.[IDMagazynu]
LEFT JOIN [dbo].[Magazyn] wd ON wd.[IDMagazynu] = ISNULL(e.[IDMagazynuDo], m.[IDMagazynuDo])
WHERE e.[IDRuchuMagazynowego] = @RuchMagazynowy

-- Stock of the warehouse on a date, with what of each item is out on rental. The item, its unit and its figures come
-- first: the window's grid shows a new layout's first ten columns and starts the rest hidden.
SELECT t.[IDTowaru], t.[Nazwa], j.[Nazwa] AS [Jednostka],
    CAST(ISNULL(s.[ilosc], 0) AS decimal(18,4)) AS [Stan],
    CAST(ISNULL((SELECT SUM(ABS(ISNULL(e.[Ilosc], 0)) - ISNULL((SELECT SUM(r.[Amount]) FROM [dbo].[RentalElementsRelations] r WHERE r.[IDRentElement] = e.[IDElementuRuchuMagazynowego]), 0))
                 FROM [dbo].[ElementRuchuMagazynowego] e JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
                 WHERE e.[IDTowaru] = t.[IDTowaru] AND m.[IDRodzajuRuchuMagazynowego] = 25 AND m.[IDMagazynu] = @IDMagazynu AND m.[Data] <= @DataMax), 0) AS decimal(18,4)) AS [Wypożyczono],
    CAST(CASE WHEN ISNULL(s.[ilosc], 0) <> 0 THEN s.[wartosc] / s.[ilosc] ELSE 0 END AS decimal(18,4)) AS [Cena jednostkowa],
    CAST(ISNULL(s.[wartosc], 0) AS decimal(18,2)) AS [Wartość],
    t.[CenaSprzedazy] AS [Domyślna cena sprzedaży],
    CAST(ISNULL(s.[ilosc], 0) * ISNULL(t.[CenaSprzedazy], 0) AS decimal(18,2)) AS [Domyślna wartość sprzedaży],
    t.[RentPriceNet] AS [Cena wypożyczenia netto], t.[RentPriceGross] AS [Cena wypożyczenia brutto],
    t.[KodKreskowy] AS [Kod kreskowy], g.[Nazwa] AS [Grupa],
    STUFF((SELECT DISTINCT N', ' + l.[LocationCode]
           FROM [dbo].[ElementRuchuMagazynowego] e
           JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
           JOIN [dbo].[WarehouseLocations] l ON l.[IDWarehouseLocation] = e.[IDWarehouseLocation]
           WHERE e.[IDTowaru] = t.[IDTowaru] AND m.[IDMagazynu] = @IDMagazynu AND m.[Data] <= @DataMax AND m.[Operator] = 1
             AND e.[Ilosc] - ISNULL(e.[Wydano], 0) > 0
           FOR XML PATH('')), 1, 2, N'') AS [Lokalizacje]
FROM [dbo].[Towar] t
LEFT JOIN [dbo].[StanyWDniu](@DataMax) s ON s.[IDTowaru] = t.[IDTowaru] AND s.[IDMagazynu] = @IDMagazynu
LEFT JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = t.[IDGrupyTowarow]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
WHERE t.[IDMagazynu] = @IDMagazynu AND ISNULL(t.[Usluga], 0) = 0
  AND (s.[IDTowaru] IS NOT NULL OR EXISTS (SELECT 1 FROM [dbo].[ElementRuchuMagazynowego] e JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
                                           WHERE e.[IDTowaru] = t.[IDTowaru] AND m.[IDRodzajuRuchuMagazynowego] = 25 AND m.[Data] <= @DataMax))
  AND (ISNULL(@IDGrupyTowarow, 0) = 0 OR t.[IDGrupyTowarow] = @IDGrupyTowarow)
  AND (ISNULL(@IDJednostkiMiary, 0) = 0 OR t.[IDJednostkiMiary] = @IDJednostkiMiary)

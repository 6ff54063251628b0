SELECT t.[Nazwa], ISNULL(t.[KodKreskowy], '') AS [kod], ISNULL(t.[CenaSprzedazy], 0) AS [cena],
    [dbo].[IloscTowaru](t.[IDTowaru], NULL, NULL, NULL) AS [ilosc], ISNULL(j.[Nazwa], '') AS [jednostka]
FROM [dbo].[Towar] t LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
WHERE ISNULL(t.[Archiwalny], 0) = 0 AND t.[IDMagazynu] = @_WarehouseID
ORDER BY t.[Nazwa]

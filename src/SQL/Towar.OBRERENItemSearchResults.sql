SELECT r.[ID_OBRERENItemSearchTable] AS [ID], r.[Material No.] AS [Material No.], r.[Qty] AS [Ilość z pliku],
    Towar.[IDTowaru], Towar.[Nazwa], Towar.[KodKreskowy] AS [Kod kreskowy], JednostkaMiary.[Nazwa] AS [Jednostka],
    [dbo].[ItemOnStock](Towar.[IDTowaru]) AS [Stan], Towar.[CenaSprzedazy] AS [Cena sprzedaży netto] @DEDICATED_Towar_ALL 
FROM [dbo].[@OBREREN_TABLE] r
LEFT JOIN [dbo].[Towar] Towar ON Towar.[KodKreskowy] = r.[Material No.] AND Towar.[IDMagazynu] = @MagID
LEFT JOIN [dbo].[JednostkaMiary] JednostkaMiary ON JednostkaMiary.[IDJednostkiMiary] = Towar.[IDJednostkiMiary]

-- Serial numbers on the warehouse's stock on a date, with the delivery each came with.
SELECT ROW_NUMBER() OVER (ORDER BY t.[Nazwa], s.[Number]) AS [ID], t.[IDTowaru], s.[Number] AS [Numer seryjny], t.[Nazwa] AS [Towar],
    t.[KodKreskowy] AS [Kod kreskowy], g.[Nazwa] AS [Grupa], m.[NrDokumentu] AS [Dokument dostawy], m.[Data] AS [Data dostawy],
    k.[Nazwa] AS [Dostawca], l.[LocationCode] AS [Lokalizacja], e.[CenaJednostkowa] AS [Cena Zakupu], e.[DataWaznosci] AS [Data ważności]
FROM [dbo].[SNStock](@Data) s
JOIN [dbo].[Towar] t ON t.[IDTowaru] = s.[IDTowaru]
LEFT JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = t.[IDGrupyTowarow]
LEFT JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = s.[IDElementuPZ]
LEFT JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = m.[IDKontrahenta]
LEFT JOIN [dbo].[WarehouseLocations] l ON l.[IDWarehouseLocation] = e.[IDWarehouseLocation]
WHERE s.[IDMagazynu] = @IDMagazynu AND s.[Cnt] > 0
  AND (@IDGrupyTowarow IS NULL OR @IDGrupyTowarow = 0 OR t.[IDGrupyTowarow] = @IDGrupyTowarow)
  AND (@IDTowaru IS NULL OR t.[IDTowaru] = @IDTowaru)

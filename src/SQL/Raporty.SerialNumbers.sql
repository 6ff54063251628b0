-- Serial numbers on the warehouse document lines in the period, by the report's filters (0 or NULL: any).
SELECT e.[IDElementuRuchuMagazynowego] AS [ID], m.[IDRuchuMagazynowego], s.[Number] AS [Numer seryjny], m.[NrDokumentu] AS [Nr dokumentu], m.[Data],
    r.[Nazwa] AS [Rodzaj dokumentu], mg.[Nazwa] AS [Magazyn], k.[Nazwa] AS [Kontrahent], t.[Nazwa] AS [Towar], t.[KodKreskowy] AS [Kod kreskowy],
    g.[Nazwa] AS [Grupa], l.[LocationCode] AS [Lokalizacja],
    CAST(CASE WHEN m.[Operator] = 0 THEN 1 ELSE m.[Operator] END AS int) AS [Kierunek], gk.[Nazwa] AS [Grupa kosztów]
FROM [dbo].[SerialNumbers] s
JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = s.[IDElementuRuchuMagazynowego]
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = m.[IDRodzajuRuchuMagazynowego]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
JOIN [dbo].[Magazyn] mg ON mg.[IDMagazynu] = m.[IDMagazynu]
LEFT JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = t.[IDGrupyTowarow]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = m.[IDKontrahenta]
LEFT JOIN [dbo].[WarehouseLocations] l ON l.[IDWarehouseLocation] = e.[IDWarehouseLocation]
LEFT JOIN [dbo].[GrupyKosztow] gk ON gk.[IDGrupyKosztow] = m.[IDGrupyKosztow]
WHERE m.[Data] >= @DataOd AND m.[Data] <= @DataDo
  AND (ISNULL(@IDMagazynu, 0) = 0 OR m.[IDMagazynu] = @IDMagazynu)
  AND (ISNULL(@IDRodzajuRuchuMagazynowego, 0) = 0 OR m.[IDRodzajuRuchuMagazynowego] = @IDRodzajuRuchuMagazynowego OR r.[IDParent] = @IDRodzajuRuchuMagazynowego)
  AND (@IDKontrahenta IS NULL OR m.[IDKontrahenta] = @IDKontrahenta)
  AND (@NazwaGrupy IS NULL OR @NazwaGrupy = N'0' OR @NazwaGrupy LIKE N' %' OR g.[Nazwa] = @NazwaGrupy)
  AND (@Nazwa IS NULL OR t.[Nazwa] = @Nazwa)
  AND ISNULL(t.[KodKreskowy], N'') LIKE @KodKreskowy
  AND ISNULL(m.[NrDokumentu], N'') LIKE @NrDokumentu
  AND (ISNULL(@IDGrupyKosztow, 0) = 0 OR m.[IDGrupyKosztow] = @IDGrupyKosztow)
  AND (@SerialNumber IS NULL OR s.[Number] = @SerialNumber)

-- Piece-work report: lines of warehouse documents in the period by the report's filters (0 or NULL: any),
-- quantities split into weekdays and Saturdays; the upholsterer's and seamstress's account links
-- ({AID:n}) are looked for in the line's or document's remarks.
SELECT e.[IDElementuRuchuMagazynowego] AS [ID], m.[IDRuchuMagazynowego], m.[NrDokumentu] AS [Nr dokumentu], m.[Data], r.[Nazwa] AS [Rodzaj dokumentu],
    mg.[Nazwa] AS [Magazyn], t.[Nazwa] AS [Towar], t.[KodKreskowy] AS [Kod kreskowy], g.[Nazwa] AS [Grupa],
    CAST(CASE WHEN DATEDIFF(day, '19000101', m.[Data]) % 7 = 5 THEN 0 ELSE e.[Ilosc] END AS decimal(18,4)) AS [Ilość (pon. - pt.)],
    CAST(CASE WHEN DATEDIFF(day, '19000101', m.[Data]) % 7 = 5 THEN e.[Ilosc] ELSE 0 END AS decimal(18,4)) AS [Ilość (sob.)],
    e.[NumerSerii] AS [Numer serii], e.[DataWaznosci] AS [Data ważności], gk.[Nazwa] AS [Grupa kosztów], e.[Uwagi]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = m.[IDRodzajuRuchuMagazynowego]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
JOIN [dbo].[Magazyn] mg ON mg.[IDMagazynu] = m.[IDMagazynu]
LEFT JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = t.[IDGrupyTowarow]
LEFT JOIN [dbo].[GrupyKosztow] gk ON gk.[IDGrupyKosztow] = m.[IDGrupyKosztow]
WHERE m.[Data] >= @DataOd AND m.[Data] <= @DataDo
  AND (ISNULL(@IDMagazynu, 0) = 0 OR m.[IDMagazynu] = @IDMagazynu)
  AND (ISNULL(@IDRodzajuRuchuMagazynowego, 0) = 0 OR m.[IDRodzajuRuchuMagazynowego] = @IDRodzajuRuchuMagazynowego OR r.[IDParent] = @IDRodzajuRuchuMagazynowego)
  AND (@TapicerIDPhrase IS NULL OR e.[Uwagi] LIKE @TapicerIDPhrase + N'%' OR m.[Uwagi] LIKE @TapicerIDPhrase + N'%')
  AND (@KrawcowaIDPhrase IS NULL OR e.[Uwagi] LIKE @KrawcowaIDPhrase + N'%' OR m.[Uwagi] LIKE @KrawcowaIDPhrase + N'%')
  AND (@NazwaGrupy IS NULL OR @NazwaGrupy = N'0' OR @NazwaGrupy LIKE N' %' OR g.[Nazwa] = @NazwaGrupy)
  AND (@Nazwa IS NULL OR t.[Nazwa] = @Nazwa)
  AND ISNULL(t.[KodKreskowy], N'') LIKE @KodKreskowy
  AND (ISNULL(@IDGrupyKosztow, 0) = 0 OR m.[IDGrupyKosztow] = @IDGrupyKosztow)

SELECT CAST(m.[IDRodzajuRuchuMagazynowego] AS bigint) * 10000000 + m.[IDRuchuMagazynowego] AS [ID],
    m.[IDRuchuMagazynowego], m.[NrDokumentu] AS [Nr Dokumentu], m.[Data], r.[Nazwa] AS [Rodzaj dokumentu],
    k.[Nazwa] AS [Kontrahent], k.[NIP],
    CAST(ISNULL((SELECT SUM(ROUND(e.[Ilosc] * ISNULL(e.[CenaJednostkowa], 0), 2)) FROM [dbo].[ElementRuchuMagazynowego] e
                 WHERE e.[IDRuchuMagazynowego] = m.[IDRuchuMagazynowego]), 0) AS decimal(18,2)) AS [Wartość Dokumentu],
    CAST(ISNULL((SELECT SUM(ROUND(e.[Ilosc] * ISNULL(e.[CenaJednostkowa], 0) * (1 + ISNULL(v.[Rate], 0) / 100), 2))
                 FROM [dbo].[ElementRuchuMagazynowego] e
                 JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
                 LEFT JOIN [dbo].[VatRates] v ON v.[IDVatRate] = t.[IDVatRate]
                 WHERE e.[IDRuchuMagazynowego] = m.[IDRuchuMagazynowego]), 0) AS decimal(18,2)) AS [Wartość Brutto],
    CAST(ISNULL((SELECT SUM(ROUND(z.[Ilosc] * ISNULL(p.[CenaJednostkowa], 0), 2)) FROM [dbo].[ElementRuchuMagazynowego] e
                 JOIN [dbo].[ZaleznosciPZWZ] z ON z.[IDElementuWZ] = e.[IDElementuRuchuMagazynowego]
                 JOIN [dbo].[ElementRuchuMagazynowego] p ON p.[IDElementuRuchuMagazynowego] = z.[IDElementuPZ]
                 WHERE e.[IDRuchuMagazynowego] = m.[IDRuchuMagazynowego]), 0) AS decimal(18,2)) AS [Wartość Zakupu],
    gk.[Nazwa] AS [Grupa kosztów], u.[NazwaUzytkownika] AS [Użytkownik], m.[Uwagi]
FROM [dbo].[RuchMagazynowy] m
JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = m.[IDRodzajuRuchuMagazynowego]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = m.[IDKontrahenta]
LEFT JOIN [dbo].[GrupyKosztow] gk ON gk.[IDGrupyKosztow] = m.[IDGrupyKosztow]
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = m.[IDUzytkownika]
WHERE m.[IDMagazynu] = @IDMagazynu
  AND (m.[IDRodzajuRuchuMagazynowego] = @IDRodzajuRuchuMagazynowego OR r.[IDParent] = @IDRodzajuRuchuMagazynowego)
  AND (@IDKontrahenta IS NULL OR m.[IDKontrahenta] = @IDKontrahenta)
  AND m.[Data] >= @dataMin AND m.[Data] <= @dataMax

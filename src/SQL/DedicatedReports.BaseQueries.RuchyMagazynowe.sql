-- Base query of dedicated reports: warehouse documents.
SELECT m.[IDRuchuMagazynowego], m.[IDMagazynu], mg.[Nazwa] AS [Magazyn], m.[NrDokumentu] AS [Numer dokumentu], m.[Data],
    r.[Nazwa] AS [Rodzaj dokumentu], k.[Nazwa] AS [Kontrahent], k.[NIP],
    CAST(ISNULL((SELECT SUM(e.[Ilosc] * ISNULL(e.[CenaJednostkowa], 0)) FROM [dbo].[ElementRuchuMagazynowego] e WHERE e.[IDRuchuMagazynowego] = m.[IDRuchuMagazynowego]), 0) AS decimal(18,2)) AS [Wartość dokumentu],
    u.[NazwaUzytkownika] AS [Użytkownik], m.[TransportNumber] AS [Numer transportu], m.[Uwagi] @DEDICATED_RuchMagazynowy_ALL_m 
FROM [dbo].[RuchMagazynowy] m
JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = m.[IDRodzajuRuchuMagazynowego]
LEFT JOIN [dbo].[Magazyn] mg ON mg.[IDMagazynu] = m.[IDMagazynu]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = m.[IDKontrahenta]
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = m.[IDUzytkownika]

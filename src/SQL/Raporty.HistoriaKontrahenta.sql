-- Warehouse documents of the contractor in the current warehouse.
SELECT m.[IDRuchuMagazynowego], m.[NrDokumentu] AS [Numer dokumentu], m.[Data], r.[Nazwa] AS [Rodzaj dokumentu],
    CAST(ISNULL((SELECT SUM(ROUND(e.[Ilosc] * ISNULL(e.[CenaJednostkowa], 0), 2)) FROM [dbo].[ElementRuchuMagazynowego] e
                 WHERE e.[IDRuchuMagazynowego] = m.[IDRuchuMagazynowego]), 0) AS decimal(18,2)) AS [Wartość dokumentu],
    u.[NazwaUzytkownika] AS [Użytkownik], m.[Uwagi]
FROM [dbo].[RuchMagazynowy] m
JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = m.[IDRodzajuRuchuMagazynowego]
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = m.[IDUzytkownika]
WHERE m.[IDKontrahenta] = @IDKontrahenta AND m.[IDMagazynu] = @IDMagazynu

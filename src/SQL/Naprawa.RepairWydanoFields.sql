-- The item's deliveries with their quantity, "issued" field and the sum of their links to issues.
SELECT d.[IDElementuRuchuMagazynowego], m.[NrDokumentu] AS [Nrdokumentu],
    CAST(d.[Ilosc] AS decimal(18,4)) AS [ilosc],
    CAST(ISNULL(d.[Wydano], 0) AS decimal(18,4)) AS [wydano],
    CAST(ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] = d.[IDElementuRuchuMagazynowego]), 0) AS decimal(18,4)) AS [suma_wydan]
FROM [dbo].[ElementRuchuMagazynowego] d
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = d.[IDRuchuMagazynowego]
WHERE d.[IDTowaru] = @IDTowaru AND m.[Operator] = 1 AND d.[Ilosc] > 0
ORDER BY m.[Data], d.[IDElementuRuchuMagazynowego]

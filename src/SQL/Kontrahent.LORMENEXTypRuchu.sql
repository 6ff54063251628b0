SELECT DISTINCT k.[IDKontrahenta], k.[Nazwa], k.[NIP], k.[Miejscowosc] AS [Miejscowość]
FROM [dbo].[Kontrahent] k
JOIN [dbo].[RuchMagazynowy] r ON r.[IDKontrahenta] = k.[IDKontrahenta]
WHERE r.[IDRodzajuRuchuMagazynowego] = @IDRodzajuRuchuMagazynowego OR @IDRodzajuRuchuMagazynowego <= 0

SELECT TOP 0 m.[IDRuchuMagazynowego], m.[IDRodzajuRuchuMagazynowego], m.[IDKontrahenta], m.[IDUzytkownika], m.[IDMagazynu],
       m.[NrDokumentu] AS [Numer Dokumentu], m.[Data] AS [Data], k.[Nazwa] AS [Kontrahent],
       CAST(ISNULL((SELECT SUM(e.[Ilosc] * e.[CenaJednostkowa]) FROM [dbo].[ElementRuchuMagazynowego] e WHERE e.[IDRuchuMagazynowego] = m.[IDRuchuMagazynowego]), 0) AS decimal(18,2)) AS [Wartość Dokumentu],
       m.[Uwagi] AS [Uwagi], u.[NazwaUzytkownika] AS [Wystawił], rt.[Nazwa] AS [Rodzaj transportu], m.[TransportNumber] AS [Numer transportu],
       CAST(ISNULL((SELECT SUM(e.[Ilosc] * e.[CurrencyPrice]) FROM [dbo].[ElementRuchuMagazynowego] e WHERE e.[IDRuchuMagazynowego] = m.[IDRuchuMagazynowego]), 0) AS decimal(18,2)) AS [Wartość w walucie obcej],
       c.[Symbol] AS [Waluta dokumentu], m.[Utworzono] AS [Utworzono], m.[Zmodyfikowano] AS [Zmodyfikowano], m.[Data] AS [DataZdarzeniaGospodarczego]
FROM [dbo].[RuchMagazynowy] m
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = m.[IDKontrahenta]
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = m.[IDUzytkownika]
LEFT JOIN [dbo].[RodzajTransportu] rt ON rt.[IDRodzajuTransportu] = m.[IDRodzajuTransportu]
LEFT JOIN [dbo].[Currencies] c ON c.[IDCurrency] = m.[IDCurrency]

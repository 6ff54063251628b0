SELECT m.[IDRuchuMagazynowego], m.[IDRodzajuRuchuMagazynowego], m.[IDKontrahenta], m.[IDUzytkownika], m.[IDMagazynu],
       m.[NrDokumentu] AS [Numer Dokumentu], m.[Data] AS [Data], k.[Nazwa] AS [Kontrahent],
       CAST(ISNULL((SELECT SUM(e.[Ilosc] * e.[CenaJednostkowa]) FROM [dbo].[ElementRuchuMagazynowego] e WHERE e.[IDRuchuMagazynowego] = m.[IDRuchuMagazynowego]), 0) AS decimal(18,2)) AS [Wartość Dokumentu],
       m.[Uwagi] AS [Uwagi], u.[NazwaUzytkownika] AS [Wystawił], rt.[Nazwa] AS [Rodzaj transportu], m.[TransportNumber] AS [Numer transportu],
       CAST(ISNULL((SELECT SUM(e.[Ilosc] * e.[CurrencyPrice]) FROM [dbo].[ElementRuchuMagazynowego] e WHERE e.[IDRuchuMagazynowego] = m.[IDRuchuMagazynowego]), 0) AS decimal(18,2)) AS [Wartość w walucie obcej],
       c.[Symbol] AS [Waluta dokumentu], m.[Utworzono] AS [Utworzono], m.[Zmodyfikowano] AS [Zmodyfikowano]
FROM [dbo].[RuchMagazynowy] m
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = m.[IDKontrahenta]
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = m.[IDUzytkownika]
LEFT JOIN [dbo].[RodzajTransportu] rt ON rt.[IDRodzajuTransportu] = m.[IDRodzajuTransportu]
LEFT JOIN [dbo].[Currencies] c ON c.[IDCurrency] = m.[IDCurrency]
WHERE m.[IDMagazynu] = @IDMagazynu AND m.[IDRodzajuRuchuMagazynowego] = @IDRodzajRuchu AND m.[NrDokumentu] IS NOT NULL
  AND NOT EXISTS (SELECT 1 FROM [dbo].[DocumentRelations] r
                  WHERE (r.[ID1] = m.[IDRuchuMagazynowego] AND r.[IDType1] = m.[IDRodzajuRuchuMagazynowego] AND r.[IDType2] = @RelatedDocumentType)
                     OR (r.[ID2] = m.[IDRuchuMagazynowego] AND r.[IDType2] = m.[IDRodzajuRuchuMagazynowego] AND r.[IDType1] = @RelatedDocumentType))

-- Warehouse documents with the item, of the document types the user's role may see.
SELECT m.[IDRuchuMagazynowego] AS [ID], m.[IDRodzajuRuchuMagazynowego], m.[NrDokumentu] AS [Numer Dokumentu], m.[Data],
    r.[Nazwa] AS [Rodzaj dokumentu], mg.[Nazwa] AS [Magazyn], k.[Nazwa] AS [Kontrahent],
    CAST(e.[Ilosc] * CASE WHEN m.[Operator] = 0 THEN 1 ELSE m.[Operator] END AS decimal(18,4)) AS [Ilość],
    e.[CenaJednostkowa] AS [Cena jednostkowa],
    CAST(e.[Ilosc] * ISNULL(e.[CenaJednostkowa], 0) AS decimal(18,2)) AS [Wartość],
    e.[NumerSerii] AS [Numer serii], e.[DataWaznosci] AS [Data ważności], u.[NazwaUzytkownika] AS [Użytkownik], e.[Uwagi]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = m.[IDRodzajuRuchuMagazynowego]
LEFT JOIN [dbo].[Magazyn] mg ON mg.[IDMagazynu] = m.[IDMagazynu]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = m.[IDKontrahenta]
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = m.[IDUzytkownika]
WHERE e.[IDTowaru] = @IDTowaru AND (m.[IDRodzajuRuchuMagazynowego] IN (@AvailableDocumentTypes) OR r.[IDParent] IN (@AvailableDocumentTypes))

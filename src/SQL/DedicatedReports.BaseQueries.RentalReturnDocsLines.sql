<<<<<<< HEAD
-- Base query of dedicated reports: lines of rental returns, with the rental each return line closes.
SELECT e.[IDElementuRuchuMagazynowego], m.[IDRuchuMagazynowego], m.[IDMagazynu], mg.[Nazwa] AS [Magazyn], m.[NrDokumentu] AS [Numer dokumentu], m.[Data],
    k.[Nazwa] AS [Kontrahent], t.[Nazwa] AS [Towar], t.[KodKreskowy] AS [Kod kreskowy], ABS(e.[Ilosc]) AS [Ilość],
    (SELECT MIN(wm.[NrDokumentu]) FROM [dbo].[RentalElementsRelations] x
     JOIN [dbo].[ElementRuchuMagazynowego] we ON we.[IDElementuRuchuMagazynowego] = x.[IDRentElement]
     JOIN [dbo].[RuchMagazynowy] wm ON wm.[IDRuchuMagazynowego] = we.[IDRuchuMagazynowego]
     WHERE x.[IDReturnElement] = e.[IDElementuRuchuMagazynowego]) AS [Wypożyczenie],
    CAST(ISNULL((SELECT SUM(x.[DeclaredUnitsCount]) FROM [dbo].[RentalElementsRelations] x WHERE x.[IDReturnElement] = e.[IDElementuRuchuMagazynowego]), 0) AS decimal(18,4)) AS [Liczba jednostek],
    e.[Uwagi] @DEDICATED_ElementRuchuMagazynowego_ALL_e 
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
LEFT JOIN [dbo].[Magazyn] mg ON mg.[IDMagazynu] = m.[IDMagazynu]
=======
SELECT e.[IDElementuRuchuMagazynowego], m.[IDRuchuMagazynowego], m.[IDMagazynu], t.[IDTowaru],
       m.[NrDokumentu] AS [Numer dokumentu], m.[Data] AS [Data wystawienia], d.[DateFrom] AS [Data od], d.[DateTo] AS [Data do],
       k.[Nazwa] AS [Kontrahent], t.[Nazwa] AS [Nazwa towaru], t.[KodKreskowy] AS [Kod kreskowy], ABS(e.[Ilosc]) AS [Ilość],
       rl.[PriceNet] AS [Cena netto], rl.[PriceGross] AS [Cena brutto], rl.[DepositNet] AS [Kaucja netto], rl.[DepositGross] AS [Kaucja brutto],
       rl.[Discount] AS [Rabat], e.[Uwagi] @DEDICATED_RentalDocumentLines_ALL_rl 
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
LEFT JOIN [dbo].[RentalDocuments] d ON d.[IDDocument] = m.[IDRuchuMagazynowego]
LEFT JOIN [dbo].[RentalDocumentLines] rl ON rl.[IDRelatedDocumentLine] = e.[IDElementuRuchuMagazynowego]
>>>>>>> sql20b
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = m.[IDKontrahenta]
LEFT JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
WHERE m.[IDRodzajuRuchuMagazynowego] = 26

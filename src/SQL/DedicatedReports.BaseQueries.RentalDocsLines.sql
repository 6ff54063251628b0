-- Base query of dedicated reports: lines of rentals, with what was returned of them.
SELECT e.[IDElementuRuchuMagazynowego], m.[IDRuchuMagazynowego], m.[IDMagazynu], mg.[Nazwa] AS [Magazyn], m.[NrDokumentu] AS [Numer dokumentu], m.[Data],
    k.[Nazwa] AS [Kontrahent], t.[Nazwa] AS [Towar], t.[KodKreskowy] AS [Kod kreskowy], ABS(e.[Ilosc]) AS [Ilość],
    CAST(ISNULL((SELECT SUM(x.[Amount]) FROM [dbo].[RentalElementsRelations] x WHERE x.[IDRentElement] = e.[IDElementuRuchuMagazynowego]), 0) AS decimal(18,4)) AS [Zwrócono],
    rl.[PriceNet] AS [Cena netto], rl.[PriceGross] AS [Cena brutto], rl.[DepositNet] AS [Kaucja netto], rl.[DepositGross] AS [Kaucja brutto],
    ru.[Name] AS [Jednostka wypożyczenia], e.[Uwagi] @DEDICATED_ElementRuchuMagazynowego_ALL_e 
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
LEFT JOIN [dbo].[RentalDocumentLines] rl ON rl.[IDRelatedDocumentLine] = e.[IDElementuRuchuMagazynowego]
LEFT JOIN [dbo].[RentalUnits] ru ON ru.[IDRentalUnit] = rl.[IDRentalUnit]
LEFT JOIN [dbo].[Magazyn] mg ON mg.[IDMagazynu] = m.[IDMagazynu]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = m.[IDKontrahenta]
LEFT JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
WHERE m.[IDRodzajuRuchuMagazynowego] = 25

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
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = m.[IDKontrahenta]
LEFT JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
WHERE m.[IDRodzajuRuchuMagazynowego] = 26

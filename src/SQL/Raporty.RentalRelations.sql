-- Returns of rented items: each rental line (WY) with the return line (ZW) that brought it back.
SELECT r.[IDRelation], t.[Nazwa] AS [Nazwa towaru], t.[KodKreskowy] AS [Kod kreskowy], k.[Nazwa] AS [Kontrahent],
    wm.[NrDokumentu] AS [Wypożyczenie], wm.[Data] AS [Data wypożyczenia], CAST(ABS(ISNULL(we.[Ilosc], 0)) AS decimal(18,4)) AS [Ilość wypożyczona],
    zm.[NrDokumentu] AS [Zwrot], zm.[Data] AS [Data zwrotu], CAST(r.[Amount] AS decimal(18,4)) AS [Ilość zwrócona],
    r.[DeclaredUnitsCount] AS [Zadeklarowana liczba jednostek]
FROM [dbo].[RentalElementsRelations] r
JOIN [dbo].[ElementRuchuMagazynowego] we ON we.[IDElementuRuchuMagazynowego] = r.[IDRentElement]
JOIN [dbo].[RuchMagazynowy] wm ON wm.[IDRuchuMagazynowego] = we.[IDRuchuMagazynowego]
JOIN [dbo].[ElementRuchuMagazynowego] ze ON ze.[IDElementuRuchuMagazynowego] = r.[IDReturnElement]
JOIN [dbo].[RuchMagazynowy] zm ON zm.[IDRuchuMagazynowego] = ze.[IDRuchuMagazynowego]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = we.[IDTowaru]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = wm.[IDKontrahenta]
WHERE wm.[IDMagazynu] = @WarehouseID AND zm.[Data] >= @DateFrom AND zm.[Data] <= @DateTo
  AND (@ItemID IS NULL OR we.[IDTowaru] = @ItemID)
  AND (@AccountID IS NULL OR wm.[IDKontrahenta] = @AccountID)

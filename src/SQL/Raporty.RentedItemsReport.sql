-- Items out on rental (WY) in the warehouse on a date: each rental line with what is still to be returned. The
-- rental, the item, its unit and the line's figures come first: the window's grid shows a new layout's first ten
-- columns and starts the rest hidden.
SELECT e.[IDElementuRuchuMagazynowego], m.[IDRuchuMagazynowego], m.[NrDokumentu] AS [Numer dokumentu], m.[Data],
    k.[Nazwa] AS [Kontrahent], t.[Nazwa] AS [Towar], j.[Nazwa] AS [Jednostka],
    rd.[DateTo] AS [Deklarowana data zwrotu],
    CAST(ABS(ISNULL(e.[Ilosc], 0)) AS decimal(18,4)) AS [Ilość],
    CAST(ABS(ISNULL(e.[Ilosc], 0)) - ISNULL(x.[Zwrocono], 0) AS decimal(18,4)) AS [Pozostało do zwrotu],
    e.[CenaJednostkowa] AS [Cena],
    CAST((ABS(ISNULL(e.[Ilosc], 0)) - ISNULL(x.[Zwrocono], 0)) * ISNULL(e.[CenaJednostkowa], 0) AS decimal(18,2)) AS [Wartość],
    t.[KodKreskowy] AS [Kod kreskowy], g.[Nazwa] AS [Grupa], st.[Name] AS [Status]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
LEFT JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = t.[IDGrupyTowarow]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = m.[IDKontrahenta]
LEFT JOIN [dbo].[RentalDocuments] rd ON rd.[IDDocument] = m.[IDRuchuMagazynowego]
LEFT JOIN [dbo].[RentalStatus] st ON st.[IDRentalStatus] = rd.[IDStatus]
LEFT JOIN (SELECT r.[IDRentElement], SUM(r.[Amount]) AS [Zwrocono]
           FROM [dbo].[RentalElementsRelations] r
           JOIN [dbo].[ElementRuchuMagazynowego] re ON re.[IDElementuRuchuMagazynowego] = r.[IDReturnElement]
           JOIN [dbo].[RuchMagazynowy] rm ON rm.[IDRuchuMagazynowego] = re.[IDRuchuMagazynowego]
           WHERE rm.[Data] <= @Date
           GROUP BY r.[IDRentElement]) x ON x.[IDRentElement] = e.[IDElementuRuchuMagazynowego]
WHERE m.[IDRodzajuRuchuMagazynowego] = 25 AND m.[IDMagazynu] = @WarehouseID AND m.[Data] <= @Date
  AND ABS(ISNULL(e.[Ilosc], 0)) - ISNULL(x.[Zwrocono], 0) > 0
  AND (@GroupID IS NULL OR @GroupID = 0 OR t.[IDGrupyTowarow] = @GroupID)
  AND (@ItemID IS NULL OR e.[IDTowaru] = @ItemID)
  AND (@AccountID IS NULL OR m.[IDKontrahenta] = @AccountID)

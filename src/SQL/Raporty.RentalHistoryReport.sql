-- Rental lines (WY) of the warehouse with their returns, prices and deposits in the warehouse's price mode. What was
-- rented and returned comes before the item's code and group: the window's grid shows a new layout's first ten columns
-- and starts the rest hidden.
SELECT e.[IDElementuRuchuMagazynowego], m.[IDRuchuMagazynowego], m.[NrDokumentu] AS [Numer dokumentu], m.[Data] AS [Data wypożyczenia],
    rd.[DateFrom] AS [Data od], rd.[DateTo] AS [Deklarowana data zwrotu], st.[Name] AS [Status],
    k.[Nazwa] AS [Kontrahent], t.[Nazwa] AS [Towar],
    CAST(ABS(ISNULL(e.[Ilosc], 0)) AS decimal(18,4)) AS [Ilość],
    CAST(ISNULL((SELECT SUM(r.[Amount]) FROM [dbo].[RentalElementsRelations] r WHERE r.[IDRentElement] = e.[IDElementuRuchuMagazynowego]), 0) AS decimal(18,4)) AS [Zwrócono],
    (SELECT MAX(rm.[Data]) FROM [dbo].[RentalElementsRelations] r
     JOIN [dbo].[ElementRuchuMagazynowego] re ON re.[IDElementuRuchuMagazynowego] = r.[IDReturnElement]
     JOIN [dbo].[RuchMagazynowy] rm ON rm.[IDRuchuMagazynowego] = re.[IDRuchuMagazynowego]
     WHERE r.[IDRentElement] = e.[IDElementuRuchuMagazynowego]) AS [Data zwrotu],
    ru.[Name] AS [Jednostka wypożyczenia],
    CASE WHEN @IsPricesModeNetto = 1 THEN rl.[PriceNet] ELSE rl.[PriceGross] END AS [Cena],
    CASE WHEN @IsPricesModeNetto = 1 THEN rl.[DepositNet] ELSE rl.[DepositGross] END AS [Kaucja],
    rl.[DepositNet] AS [Kaucja netto], rl.[DepositGross] AS [Kaucja brutto],
    t.[KodKreskowy] AS [Kod kreskowy], g.[Nazwa] AS [Grupa]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
LEFT JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = t.[IDGrupyTowarow]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = m.[IDKontrahenta]
LEFT JOIN [dbo].[RentalDocuments] rd ON rd.[IDDocument] = m.[IDRuchuMagazynowego]
LEFT JOIN [dbo].[RentalStatus] st ON st.[IDRentalStatus] = rd.[IDStatus]
LEFT JOIN [dbo].[RentalDocumentLines] rl ON rl.[IDRelatedDocumentLine] = e.[IDElementuRuchuMagazynowego]
LEFT JOIN [dbo].[RentalUnits] ru ON ru.[IDRentalUnit] = rl.[IDRentalUnit]
WHERE m.[IDRodzajuRuchuMagazynowego] = 25 AND m.[IDMagazynu] = @WarehouseID
  AND (@GroupID IS NULL OR @GroupID = 0 OR t.[IDGrupyTowarow] = @GroupID)
  AND (@ItemID IS NULL OR e.[IDTowaru] = @ItemID)
  AND (@AccountID IS NULL OR m.[IDKontrahenta] = @AccountID)
  AND (@StatusID IS NULL OR @StatusID = 0 OR rd.[IDStatus] = @StatusID)

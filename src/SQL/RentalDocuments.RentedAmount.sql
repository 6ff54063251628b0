SELECT CAST(ISNULL(SUM(ABS(ISNULL(e.[Ilosc], 0))
    - ISNULL((SELECT SUM(x.[Amount]) FROM [dbo].[RentalElementsRelations] x
        JOIN [dbo].[ElementRuchuMagazynowego] re ON re.[IDElementuRuchuMagazynowego] = x.[IDReturnElement]
        JOIN [dbo].[RuchMagazynowy] rr ON rr.[IDRuchuMagazynowego] = re.[IDRuchuMagazynowego]
        WHERE x.[IDRentElement] = e.[IDElementuRuchuMagazynowego] AND rr.[Data] <= @Date), 0)), 0) AS decimal(18,4))
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RuchMagazynowy] r ON r.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
WHERE r.[IDRodzajuRuchuMagazynowego] = 25 AND e.[IDTowaru] = @ItemID AND r.[Data] <= @Date
  AND (@AccountID IS NULL OR r.[IDKontrahenta] = @AccountID)

-- Fills the stock correction @CorrID with a line for each item listed under @Guid in dbo.Parameters,
-- bringing its stock in the warehouse to the count of its serial numbers on stock; taking-out lines are
-- linked to deliveries.
DECLARE @Lines TABLE ([IDTowaru] int, [Ilosc] decimal(18,4), [Cena] decimal(18,4));
INSERT INTO @Lines ([IDTowaru], [Ilosc], [Cena])
SELECT p.[IntParam],
       ISNULL((SELECT SUM(s.[Cnt]) FROM [dbo].[SNStock](GETDATE()) s WHERE s.[IDTowaru] = p.[IntParam] AND s.[IDMagazynu] = @WarehouseID AND s.[Cnt] > 0), 0)
         - [dbo].[IloscTowaru](p.[IntParam], NULL, NULL, @WarehouseID),
       [dbo].[ItemAvgPurchasePrice](p.[IntParam], NULL)
FROM [dbo].[Parameters] p
WHERE p.[GUID] = @Guid;
INSERT INTO [dbo].[ElementRuchuMagazynowego] ([IDRuchuMagazynowego], [IDTowaru], [Ilosc], [CenaJednostkowa], [Uzytkownik], [IDUserCreated], [Wydano], [Utworzono], [Zmodyfikowano])
SELECT @CorrID, l.[IDTowaru], l.[Ilosc], l.[Cena], @UserID, @UserID, 0, GETDATE(), GETDATE()
FROM @Lines l WHERE l.[Ilosc] <> 0;
DECLARE @El int;
SET @El = 0;
WHILE 1 = 1
BEGIN
    SET @El = (SELECT MIN(e.[IDElementuRuchuMagazynowego]) FROM [dbo].[ElementRuchuMagazynowego] e
               WHERE e.[IDRuchuMagazynowego] = @CorrID AND e.[Ilosc] < 0 AND e.[IDElementuRuchuMagazynowego] > @El);
    IF @El IS NULL BREAK;
    EXEC [dbo].[AllocateIssueElement] @El;
END

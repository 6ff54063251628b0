-- Stock corrections (K) of the warehouse made from invoice corrections (FK) in the period: each line's
-- quantity is set back to the change the invoice correction makes to the item (correction less the
-- corrected invoice); the links of changed lines are rebuilt.
DECLARE @Fix TABLE ([IDElementu] int, [Ilosc] decimal(18,4));
INSERT INTO @Fix ([IDElementu], [Ilosc])
SELECT e.[IDElementuRuchuMagazynowego], -q.[Diff]
FROM [dbo].[RuchMagazynowy] m
JOIN [dbo].[DocumentRelations] r ON ((r.[ID1] = m.[IDRuchuMagazynowego] AND r.[IDType1] = m.[IDRodzajuRuchuMagazynowego] AND r.[IDType2] = 18)
                                  OR (r.[ID2] = m.[IDRuchuMagazynowego] AND r.[IDType2] = m.[IDRodzajuRuchuMagazynowego] AND r.[IDType1] = 18))
JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDRuchuMagazynowego] = m.[IDRuchuMagazynowego]
JOIN (SELECT fk.[IDInvoice] AS [IDFK], l.[IDItem],
             SUM(CASE WHEN l.[IDInvoice] = fk.[IDInvoice] THEN l.[Quantity] ELSE -l.[Quantity] END) AS [Diff]
      FROM [dbo].[Invoices] fk
      JOIN [dbo].[InvoiceLines] l ON l.[IDInvoice] = fk.[IDInvoice]
                                   OR l.[IDInvoice] IN (SELECT s.[IDInvoice] FROM [dbo].[Invoices] s WHERE s.[IDCorrection] = fk.[IDInvoice] AND s.[IDInvoice] <> fk.[IDInvoice])
      WHERE fk.[IDInvoiceType] = 18
      GROUP BY fk.[IDInvoice], l.[IDItem]) q ON q.[IDFK] = CASE WHEN r.[IDType1] = 18 THEN r.[ID1] ELSE r.[ID2] END AND q.[IDItem] = e.[IDTowaru]
WHERE m.[IDRodzajuRuchuMagazynowego] = 6 AND m.[IDMagazynu] = @WarehouseID AND m.[Data] >= @StartDate AND m.[Data] <= @EndDate
  AND e.[Ilosc] <> -q.[Diff];
UPDATE e SET [Ilosc] = f.[Ilosc], [Uzytkownik] = @UserID, [Zmodyfikowano] = GETDATE()
FROM [dbo].[ElementRuchuMagazynowego] e JOIN @Fix f ON f.[IDElementu] = e.[IDElementuRuchuMagazynowego];
UPDATE m SET [IDModifyingUser] = @UserID, [Zmodyfikowano] = GETDATE()
FROM [dbo].[RuchMagazynowy] m
WHERE m.[IDRuchuMagazynowego] IN (SELECT e.[IDRuchuMagazynowego] FROM [dbo].[ElementRuchuMagazynowego] e JOIN @Fix f ON f.[IDElementu] = e.[IDElementuRuchuMagazynowego]);
DELETE FROM [dbo].[ZaleznosciPZWZ] WHERE [IDElementuWZ] IN (SELECT [IDElementu] FROM @Fix);
DECLARE @El int;
SET @El = 0;
WHILE 1 = 1
BEGIN
    SET @El = (SELECT MIN(f.[IDElementu]) FROM @Fix f WHERE f.[IDElementu] > @El AND f.[Ilosc] < 0);
    IF @El IS NULL BREAK;
    EXEC [dbo].[AllocateIssueElement] @El;
END

-- Negative lines of issue documents become plain issues: the issues that took goods from them lose those
-- links, the lines get their quantity's absolute value and are linked to deliveries like any issue.
DELETE FROM [dbo].[ZaleznosciPZWZ]
WHERE [IDElementuPZ] IN (SELECT e.[IDElementuRuchuMagazynowego] FROM [dbo].[ElementRuchuMagazynowego] e
                         JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
                         WHERE m.[Operator] = -1 AND e.[Ilosc] < 0);
DECLARE @El int;
SET @El = 0;
WHILE 1 = 1
BEGIN
    SET @El = (SELECT MIN(e.[IDElementuRuchuMagazynowego]) FROM [dbo].[ElementRuchuMagazynowego] e
               JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
               WHERE m.[Operator] = -1 AND e.[Ilosc] < 0);
    IF @El IS NULL BREAK;
    UPDATE [dbo].[ElementRuchuMagazynowego] SET [Ilosc] = -[Ilosc], [Wydano] = 0 WHERE [IDElementuRuchuMagazynowego] = @El;
    EXEC [dbo].[AllocateIssueElement] @El;
END
UPDATE d SET [Wydano] = ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] = d.[IDElementuRuchuMagazynowego]), 0)
FROM [dbo].[ElementRuchuMagazynowego] d
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = d.[IDRuchuMagazynowego]
WHERE m.[Operator] = 1 AND d.[Ilosc] > 0

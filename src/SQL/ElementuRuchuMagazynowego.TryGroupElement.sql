DECLARE @Other int;
SELECT TOP 1 @Other = d.[IDElementuRuchuMagazynowego]
FROM [dbo].[ElementRuchuMagazynowego] d
JOIN [dbo].[ElementRuchuMagazynowego] me ON me.[IDElementuRuchuMagazynowego] = @ElementID
WHERE d.[IDRuchuMagazynowego] = @DocID AND d.[IDElementuRuchuMagazynowego] <> @ElementID AND d.[IDTowaru] = me.[IDTowaru]
  AND ISNULL(d.[CenaJednostkowa], 0) = ISNULL(me.[CenaJednostkowa], 0) AND ISNULL(d.[IDWarehouseLocation], -1) = ISNULL(me.[IDWarehouseLocation], -1)
  AND ISNULL(d.[NumerSerii], N'') = ISNULL(me.[NumerSerii], N'') AND ISNULL(d.[Uwagi], N'') = ISNULL(me.[Uwagi], N'')
  AND (@IsPositiveWarehouseTransfer = 0 OR NOT EXISTS (SELECT 1 FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] IN (d.[IDElementuRuchuMagazynowego], @ElementID)))
ORDER BY d.[IDElementuRuchuMagazynowego];
IF @Other IS NULL
BEGIN
    SELECT @ElementID;
    RETURN;
END
UPDATE [dbo].[ElementRuchuMagazynowego] SET [Ilosc] = [Ilosc] + (SELECT x.[Ilosc] FROM [dbo].[ElementRuchuMagazynowego] x WHERE x.[IDElementuRuchuMagazynowego] = @ElementID)
WHERE [IDElementuRuchuMagazynowego] = @Other;
UPDATE [dbo].[ZaleznosciPZWZ] SET [IDElementuWZ] = @Other WHERE [IDElementuWZ] = @ElementID;
UPDATE [dbo].[SerialNumbers] SET [IDElementuRuchuMagazynowego] = @Other WHERE [IDElementuRuchuMagazynowego] = @ElementID;
DELETE FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDElementuRuchuMagazynowego] = @ElementID;
SELECT @Other

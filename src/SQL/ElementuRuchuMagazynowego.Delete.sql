DECLARE @Dlv TABLE ([ID] int);
INSERT INTO @Dlv ([ID]) SELECT [IDElementuPZ] FROM [dbo].[ZaleznosciPZWZ] WHERE [IDElementuWZ] = @IDElementuRuchuMagazynowego;
DELETE FROM [dbo].[ZaleznosciPZWZ] WHERE [IDElementuWZ] = @IDElementuRuchuMagazynowego OR [IDElementuPZ] = @IDElementuRuchuMagazynowego;
DELETE FROM [dbo].[SerialNumbers] WHERE [IDElementuRuchuMagazynowego] = @IDElementuRuchuMagazynowego;
DELETE FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDRodzic] = @IDElementuRuchuMagazynowego;
DELETE FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDElementuRuchuMagazynowego] = @IDElementuRuchuMagazynowego;
UPDATE [dbo].[ElementRuchuMagazynowego]
SET [Wydano] = ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] = [ElementRuchuMagazynowego].[IDElementuRuchuMagazynowego]), 0)
WHERE [IDElementuRuchuMagazynowego] IN (SELECT [ID] FROM @Dlv)

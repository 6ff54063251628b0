-- An MM (or ZL, ZNR) is a source document and its receiving ones, linked in PrzesunieciaMM: either half deletes them all.
-- An approved inventory (type 5) takes the correction (type 6) its approval made (dbo.ApproveInventory links them).
DECLARE @Docs TABLE ([ID] int);
DECLARE @Src int;
SET @Src = ISNULL((SELECT TOP 1 [IDRuchuMagazynowegoZ] FROM [dbo].[PrzesunieciaMM] WHERE [IDRuchuMagazynowegoDo] = @IDRuchuMagazynowego), @IDRuchuMagazynowego);
INSERT INTO @Docs ([ID]) SELECT @Src UNION SELECT [IDRuchuMagazynowegoDo] FROM [dbo].[PrzesunieciaMM] WHERE [IDRuchuMagazynowegoZ] = @Src;
INSERT INTO @Docs ([ID]) SELECT [ID2] FROM [dbo].[DocumentRelations] WHERE [ID1] = @Src AND [IDType1] = 5 AND [IDType2] = 6;
DECLARE @Dlv TABLE ([ID] int);
INSERT INTO @Dlv ([ID]) SELECT [IDElementuPZ] FROM [dbo].[ZaleznosciPZWZ]
WHERE [IDElementuWZ] IN (SELECT [IDElementuRuchuMagazynowego] FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDRuchuMagazynowego] IN (SELECT [ID] FROM @Docs));
DELETE FROM [dbo].[ZaleznosciPZWZ]
WHERE [IDElementuWZ] IN (SELECT [IDElementuRuchuMagazynowego] FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDRuchuMagazynowego] IN (SELECT [ID] FROM @Docs))
   OR [IDElementuPZ] IN (SELECT [IDElementuRuchuMagazynowego] FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDRuchuMagazynowego] IN (SELECT [ID] FROM @Docs));
DELETE FROM [dbo].[SerialNumbers]
WHERE [IDElementuRuchuMagazynowego] IN (SELECT [IDElementuRuchuMagazynowego] FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDRuchuMagazynowego] IN (SELECT [ID] FROM @Docs));
DELETE FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDRuchuMagazynowego] IN (SELECT [ID] FROM @Docs);
UPDATE [dbo].[ElementRuchuMagazynowego]
SET [Wydano] = ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] = [ElementRuchuMagazynowego].[IDElementuRuchuMagazynowego]), 0)
WHERE [IDElementuRuchuMagazynowego] IN (SELECT [ID] FROM @Dlv);
DELETE FROM [dbo].[DocumentRelations]
WHERE ([ID1] IN (SELECT [ID] FROM @Docs) AND [IDType1] IN (SELECT [IDRodzajuRuchuMagazynowego] FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] IN (SELECT [ID] FROM @Docs)))
   OR ([ID2] IN (SELECT [ID] FROM @Docs) AND [IDType2] IN (SELECT [IDRodzajuRuchuMagazynowego] FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] IN (SELECT [ID] FROM @Docs)));
DELETE FROM [dbo].[PrzesunieciaMM] WHERE [IDRuchuMagazynowegoZ] IN (SELECT [ID] FROM @Docs) OR [IDRuchuMagazynowegoDo] IN (SELECT [ID] FROM @Docs);
DELETE FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] IN (SELECT [ID] FROM @Docs)

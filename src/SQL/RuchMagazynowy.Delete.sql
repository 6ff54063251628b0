DELETE FROM [dbo].[ZaleznosciPZWZ]
WHERE [IDElementuWZ] IN (SELECT [IDElementuRuchuMagazynowego] FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDRuchuMagazynowego] = @IDRuchuMagazynowego)
   OR [IDElementuPZ] IN (SELECT [IDElementuRuchuMagazynowego] FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDRuchuMagazynowego] = @IDRuchuMagazynowego);
DELETE FROM [dbo].[SerialNumbers]
WHERE [IDElementuRuchuMagazynowego] IN (SELECT [IDElementuRuchuMagazynowego] FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDRuchuMagazynowego] = @IDRuchuMagazynowego);
DELETE FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDRuchuMagazynowego] = @IDRuchuMagazynowego;
DELETE FROM [dbo].[DocumentRelations]
WHERE ([ID1] = @IDRuchuMagazynowego AND [IDType1] IN (SELECT [IDRodzajuRuchuMagazynowego] FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @IDRuchuMagazynowego))
   OR ([ID2] = @IDRuchuMagazynowego AND [IDType2] IN (SELECT [IDRodzajuRuchuMagazynowego] FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @IDRuchuMagazynowego));
DELETE FROM [dbo].[PrzesunieciaMM] WHERE [IDRuchuMagazynowegoZ] = @IDRuchuMagazynowego OR [IDRuchuMagazynowegoDo] = @IDRuchuMagazynowego;
DELETE FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @IDRuchuMagazynowego

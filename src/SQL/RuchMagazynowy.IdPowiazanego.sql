SELECT TOP 1 [IDRuchuMagazynowegoDo] FROM [dbo].[PrzesunieciaMM] WHERE [IDRuchuMagazynowegoZ] = @IDRuchuMagazynowegoZ

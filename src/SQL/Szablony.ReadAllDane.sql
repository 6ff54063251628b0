SELECT [IDSzablonu], [Dane] FROM [dbo].[Szablony] WHERE ISNULL([CzyZlozony], 0) = 0 AND [Dane] IS NOT NULL AND [Dane] <> N''

SELECT CAST(ISNULL([CzyZlozony], 0) AS bit) FROM [dbo].[Szablony] WHERE [IDSzablonu] = @ID

UPDATE [dbo].[Szablony]
SET [Domyslny] = CASE WHEN [IDSzablonu] = @IDSzablonu THEN 1 ELSE 0 END
WHERE [IDTypuSzablonu] = (SELECT [IDTypuSzablonu] FROM [dbo].[Szablony] WHERE [IDSzablonu] = @IDSzablonu)

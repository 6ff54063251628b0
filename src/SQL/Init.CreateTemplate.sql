-- Creates the starting warehouse of a new database, named in the user's language, when there is none yet.
IF NOT EXISTS (SELECT 1 FROM [dbo].[Magazyn])
BEGIN
	INSERT INTO [dbo].[Magazyn] ([Nazwa], [Symbol], [Hidden], [NegativeStock])
	VALUES (CASE @Lang WHEN N'PL' THEN N'Magazyn główny' WHEN N'DE' THEN N'Hauptlager' WHEN N'RU' THEN N'Основной склад'
		WHEN N'RO' THEN N'Depozit principal' WHEN N'BG' THEN N'Основен склад' ELSE N'Main warehouse' END,
		CASE @Lang WHEN N'PL' THEN N'MG' ELSE N'MW' END, 0, 0)
END

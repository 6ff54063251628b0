SELECT * FROM [dbo].[DedykowanaKolumna] WHERE [Tabela] = @Tabela ORDER BY [Sequence], [ID];

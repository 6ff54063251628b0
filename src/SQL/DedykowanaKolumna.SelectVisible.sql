SELECT * FROM [dbo].[DedykowanaKolumna] WHERE [Tabela] = @Tabela AND [Widocznosc] = 1 ORDER BY [Sequence], [ID];

SELECT COUNT(*) FROM [dbo].[DedykowanaKolumna] WHERE [Tabela] = @Tabela;

ALTER TABLE [dbo].[@Table] DROP COLUMN [@Column];
DELETE FROM [dbo].[DedicatedColumnLimitations] WHERE [IDDedicatedColumn] = @ID;
DELETE FROM [dbo].[DedykowanaKolumna] WHERE [ID] = @ID;

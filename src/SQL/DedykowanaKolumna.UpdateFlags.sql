UPDATE [dbo].[DedykowanaKolumna] SET [Flags] = @Flags WHERE [ID] = @ID;

SELECT TOP 1 [EN] FROM [dbo].[Resources] WHERE [PL] = @PL ORDER BY [IDResource]

DELETE FROM [dbo].[LibReplacements] WHERE [IDLibraryElement] = @IDElementuBiblioteki;
DELETE FROM [dbo].[ElementBiblioteki] WHERE [IDElementuBiblioteki] = @IDElementuBiblioteki;

EXEC sp_attach_db @dbname = @DatabaseName, @filename1 = @BazaMDF, @filename2 = @BazaLDF

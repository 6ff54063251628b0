SELECT TOP 1 [physical_name] FROM sys.master_files WHERE [database_id] = DB_ID(@DbName) AND [type] = 0 ORDER BY [file_id]

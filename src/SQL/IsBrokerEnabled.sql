SELECT [is_broker_enabled] FROM sys.databases WHERE [database_id] = DB_ID()

SELECT COUNT(*) FROM sys.databases WHERE name = @DatabaseName

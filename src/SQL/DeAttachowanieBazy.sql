EXEC master.dbo.sp_detach_db @dbname = @DatabaseName

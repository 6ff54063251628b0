USE [master];
ALTER DATABASE [@DbName] SET SINGLE_USER WITH ROLLBACK IMMEDIATE;
EXEC master.dbo.sp_detach_db @dbname = N'@DbName';

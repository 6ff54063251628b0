USE [@DbName];
EXEC sp_addrolemember N'db_owner', N'@User';

SELECT TOP 1 [service_account] FROM sys.dm_server_services WHERE [servicename] LIKE N'SQL Server (@InstanceName)%'

DECLARE @Account nvarchar(256);
EXEC master.dbo.xp_instance_regread N'HKEY_LOCAL_MACHINE', N'SYSTEM\CurrentControlSet\Services\MSSQL$@InstanceName', N'ObjectName', @Account OUTPUT;
SELECT ISNULL(@Account, N'')

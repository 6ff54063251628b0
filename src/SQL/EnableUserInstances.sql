EXEC sp_configure 'user instances enabled', 1;
RECONFIGURE;
SELECT 1

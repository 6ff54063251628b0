-- 1 when a dedicated report of this name exists, else 0.
SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[DedicatedReports] WHERE [Name] = @Name) THEN 1 ELSE 0 END

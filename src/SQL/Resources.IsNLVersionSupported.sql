-- 1 when the translations table has the NL column.
SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS
WHERE TABLE_SCHEMA = N'dbo' AND TABLE_NAME = N'Resources' AND COLUMN_NAME = N'NL'
